// Stand-in server of the product image service, which cannot be had here: ProductImage.svc in the
// web root answers the program's own client (ProductImageClient) over WCF and keeps the images under
// the web root, GoodsImg/<folder>/<file>, where the pages show them.
using System.IO;
using System.Linq;
using System.Web;
using ElreVio.ProductImageService;

namespace Stubs
{
    public class ProductImage : IProductImage
    {
        static string Folder(string name)
        {
            string root = string.IsNullOrEmpty(HttpRuntime.AppDomainAppPath) ? System.AppDomain.CurrentDomain.BaseDirectory : HttpRuntime.AppDomainAppPath;
            return Path.Combine(root, "GoodsImg", Path.GetFileName(name));
        }

        public void UploadFile(FileUploadMessage request)
        {
            string folder = Folder(request.uploadFolder);
            Directory.CreateDirectory(folder);
            using (var file = File.Create(Path.Combine(folder, Path.GetFileName(request.FileName))))
                request.FileData.CopyTo(file);
        }

        public void DelGoodsImg(string goodsSN)
        {
            if (Directory.Exists(Folder(goodsSN)))
                Directory.Delete(Folder(goodsSN), true);
        }

        public void DelGoodsImgFile(string goodsSN, string imgFileName)
        {
            File.Delete(Path.Combine(Folder(goodsSN), Path.GetFileName(imgFileName)));
        }

        public bool ExtistImg(string goodsSN)
        {
            return Directory.Exists(Folder(goodsSN)) && Directory.GetFiles(Folder(goodsSN)).Length > 0;
        }

        public string GetImgName(string goodsSN)
        {
            return ExtistImg(goodsSN) ? Path.GetFileName(Directory.GetFiles(Folder(goodsSN)).OrderBy(f => f).First()) : "";
        }
    }
}
