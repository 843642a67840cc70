/*
 * SOAP client for the allo order service. Each public method uses SoapHttpClientProtocol.Invoke to
 * send one document/literal, wrapped request named after itself. It then casts the first value of
 * the reply to its return type. Two methods look up orders, one by goods barcode and one by batch
 * number. AlloingAndComplete sends an order number, a barcode and an item count and returns a
 * string. Calls block until the reply arrives or Invoke throws.
 */
namespace ElreVio.allo_WebReference {
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// 配货服务 Allo（Alloing.asmx）的客户端代理，地址见 Web.config 的 ElreVio_allo_WebReference_Allo
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AlloSoap", Namespace="http://tempuri.org/")]
    public partial class Allo : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Allo() {
            // AppSettings gives null for a missing key, and Url is then null.
            this.Url = ConfigurationManager.AppSettings["ElreVio_allo_WebReference_Allo"];
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOrderListByGoodsSN", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Order[] GetOrderListByGoodsSN(string barcode) {
            // The argument array follows the method's parameter order, and Invoke maps it by
            // position.
            object[] results = this.Invoke("GetOrderListByGoodsSN", new object[] {
                        barcode});
            // The wrapped reply holds one return value, at index 0.
            return ((Order[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOrderListByBatchNum", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Order[] GetOrderListByBatchNum(string BatchNum) {
            object[] results = this.Invoke("GetOrderListByBatchNum", new object[] {
                        BatchNum});
            return ((Order[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AlloingAndComplete", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AlloingAndComplete(int orderSN, string barcode, int itemCount) {
            object[] results = this.Invoke("AlloingAndComplete", new object[] {
                        orderSN,
                        barcode,
                        itemCount});
            return ((string)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EntityKey {
    }
}
