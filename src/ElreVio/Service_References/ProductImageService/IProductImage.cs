namespace ElreVio.ProductImageService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProductImageService.IProductImage")]
    public interface IProductImage {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductImage/UploadFile", ReplyAction="http://tempuri.org/IProductImage/UploadFileResponse")]
        void UploadFile(ElreVio.ProductImageService.FileUploadMessage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductImage/DelGoodsImg", ReplyAction="http://tempuri.org/IProductImage/DelGoodsImgResponse")]
        void DelGoodsImg(string goodsSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductImage/DelGoodsImgFile", ReplyAction="http://tempuri.org/IProductImage/DelGoodsImgFileResponse")]
        void DelGoodsImgFile(string goodsSN, string imgFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductImage/ExtistImg", ReplyAction="http://tempuri.org/IProductImage/ExtistImgResponse")]
        bool ExtistImg(string goodsSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProductImage/GetImgName", ReplyAction="http://tempuri.org/IProductImage/GetImgNameResponse")]
        string GetImgName(string goodsSN);
    }
}
