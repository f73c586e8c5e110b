namespace IxteTia.WebBridge
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Xml.Serialization;


    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://webbridge.example", ConfigurationName = "WebBridge.WebBridgePortType")]
    public interface WebBridgePortType
    {
        [OperationContractAttribute(Action = "urn:callRennetor", ReplyAction = "urn:callRennetorResponse")]
        [return: MessageParameterAttribute(Name = "return")]
        object callRennetor([MessageParameterAttribute(Name = "callRennetor")] object callRennetor1);
    }
}
