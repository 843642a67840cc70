// Stand-in client of the barcode image service, which cannot be had here: getImage(data) draws the
// Code 39 barcode of the number itself (System.Drawing on libgdiplus) and keeps it where the service
// kept it and the pages read it, BarcodeImg/<data>.jpg under the web root.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace SetBarCode
{
    public class WebService1SoapClient
    {
        // Code 39: bar, space, bar, ... of each character, 1 for a wide element
        static readonly string[] Digits = { "000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101", "100100100", "001100100" };
        const string StartStop = "010010100";
        const int Narrow = 2, Wide = 5, Height = 60;

        public void getImage(string data)
        {
            var patterns = new System.Collections.Generic.List<string> { StartStop };
            foreach (char c in data)
                patterns.Add(Digits[c - '0']);
            patterns.Add(StartStop);

            int width = 20;
            foreach (string p in patterns)
                foreach (char e in p)
                    width += e == '1' ? Wide : Narrow;
            width += (patterns.Count - 1) * Narrow;

            string root = string.IsNullOrEmpty(HttpRuntime.AppDomainAppPath) ? System.AppDomain.CurrentDomain.BaseDirectory : HttpRuntime.AppDomainAppPath;
            string folder = Path.Combine(root, "BarcodeImg");
            Directory.CreateDirectory(folder);
            using (var image = new Bitmap(width, Height + 20))
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                int x = 10;
                foreach (string p in patterns)
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        int w = p[i] == '1' ? Wide : Narrow;
                        if (i % 2 == 0)
                            g.FillRectangle(Brushes.Black, x, 4, w, Height);
                        x += w;
                    }
                    x += Narrow;
                }
                using (var font = new Font(FontFamily.GenericMonospace, 10))
                    g.DrawString(data, font, Brushes.Black, 10, Height + 4);
                image.Save(Path.Combine(folder, data + ".jpg"), ImageFormat.Jpeg);
            }
        }
    }
}
