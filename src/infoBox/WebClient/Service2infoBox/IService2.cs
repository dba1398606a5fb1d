/*
 * Declares the WCF service contract that the web client calls. It has two operations, one
 * exchanging a Stream and one exchanging an array of strings, and the attributes map each to its
 * SOAP request and reply actions.
 */
namespace BRANELOR.infoBox.WebClient.Service2infoBox {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="Service2infoBox.IService2")]
    public interface IService2 {
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService2/DoFunction", ReplyAction="http://tempuri.org/IService2/DoFunctionResponse")]
        global::System.IO.Stream DoFunction(global::System.IO.Stream Funktion);
        
        /// <summary>
        /// The string-array operation is a second entry point next to the stream-based DoFunction.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService2/DoFunctionString", ReplyAction="http://tempuri.org/IService2/DoFunctionStringResponse")]
        string[] DoFunctionString(string[] Funktion);
    }
}
