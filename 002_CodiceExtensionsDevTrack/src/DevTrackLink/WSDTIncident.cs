/*
 * Calls one SOAP operation over HTTP. GetIncidentByID sends the system id, project id and numeric
 * incident id as a document/literal wrapped request, and returns the single string in the reply.
 */
namespace Codice.Extensions.DevTrack.DevTrackLink {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Client for the incident SOAP endpoint. The reply is returned as one string of incident XML,
    /// which IncidentParser reads.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSDTIncidentSoap", Namespace="http://www.techexcel.com/WSDTIncident")]
    public class WSDTIncident : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets a default endpoint address; a caller can assign Url before calling to reach another
        /// server.
        /// </summary>
        public WSDTIncident() {
            this.Url = "http://linkplus.example/LinkPlusWebService/WSDTIncident.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/WSDTIncident/GetIncidentByID", RequestNamespace="http://www.techexcel.com/WSDTIncident", ResponseNamespace="http://www.techexcel.com/WSDTIncident", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetIncidentByID(string systemId, string projectId, int id) {
            // Arguments go in the order of the operation's parameters; results[0] is the
            // operation's return value, cast to string.
            object[] results = this.Invoke("GetIncidentByID", new object[] {
                        systemId,
                        projectId,
                        id});
            return ((System.String)(results[0]));
        }
    }
}
