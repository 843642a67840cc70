namespace ElreVio.ProductImageService {
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileUploadMessage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class FileUploadMessage {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string uploadFolder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream FileData;

        public FileUploadMessage() {
        }
        
        public FileUploadMessage(string FileName, string uploadFolder, System.IO.Stream FileData) {
            this.FileName = FileName;
            this.uploadFolder = uploadFolder;
            this.FileData = FileData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ProductImageClient : System.ServiceModel.ClientBase<ElreVio.ProductImageService.IProductImage>, ElreVio.ProductImageService.IProductImage {
        
        public ProductImageClient() {
        }
        
        public ProductImageClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProductImageClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProductImageClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProductImageClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ElreVio.ProductImageService.IProductImage.UploadFile(ElreVio.ProductImageService.FileUploadMessage request) {
            base.Channel.UploadFile(request);
        }
        
        public void UploadFile(string FileName, string uploadFolder, System.IO.Stream FileData) {
            ElreVio.ProductImageService.FileUploadMessage inValue = new ElreVio.ProductImageService.FileUploadMessage();
            inValue.FileName = FileName;
            inValue.uploadFolder = uploadFolder;
            inValue.FileData = FileData;
            ((ElreVio.ProductImageService.IProductImage)(this)).UploadFile(inValue);
        }
        
        public void DelGoodsImg(string goodsSN) {
            base.Channel.DelGoodsImg(goodsSN);
        }
        
        public void DelGoodsImgFile(string goodsSN, string imgFileName) {
            base.Channel.DelGoodsImgFile(goodsSN, imgFileName);
        }
        
        public bool ExtistImg(string goodsSN) {
            return base.Channel.ExtistImg(goodsSN);
        }
        
        public string GetImgName(string goodsSN) {
            return base.Channel.GetImgName(goodsSN);
        }
    }
}
