/*
 * Passes the data string to the barcode SOAP service's getImage operation through a generated
 * client.
 */
namespace ElreVio
{
    public class BarCodeHelper
    {
        public static void getImage(string data,string filePath)
        {
            var webservice = new SetBarCode.WebService1SoapClient();           
            webservice.getImage(data);
        }
    }
}
