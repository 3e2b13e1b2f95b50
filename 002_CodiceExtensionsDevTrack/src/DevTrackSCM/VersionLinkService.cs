/*
 * Wraps a remote SOAP web service as a .NET client. Each remote operation gets a blocking method
 * and a Begin/End pair in the IAsyncResult pattern, and all of them forward to the inherited
 * Invoke, BeginInvoke and EndInvoke of SoapHttpClientProtocol. A method passes only the operation
 * name and an object array of arguments; the base class reads the SOAP settings from the attribute
 * on the blocking method of that name, serializes the arguments, posts to Url and hands back the
 * response parts. Every operation except Log returns the string in the first result slot. The
 * class declares no fields; its only state lives in the base class, chiefly the Url set by the
 * constructor.
 */
namespace Codice.Extensions.DevTrack.DevTrackSCM {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these thin forwarding methods.
    /// DesignerCategory("code") makes Visual Studio open the file in the code editor, since the
    /// base class is a Component and would otherwise get a designer view.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VersionLinkServiceSoap", Namespace="http://www.techexcel.com/VersionLinkService")]
    public class VersionLinkService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Only stores the default endpoint; no connection is made until an operation is called.
        /// The base class sends every request to whatever Url holds at call time, so a caller
        /// aiming at another server assigns Url after construction and before the first call.
        /// </summary>
        public VersionLinkService() {
            // Nothing checks this string here; a malformed or unreachable address shows up only
            // later, as an exception thrown from Invoke or from an End method.
            this.Url = "http://versionlink.example/VersionLinkService/VersionLinkService.asmx";
        }
        
        /// <summary>
        /// The first argument becomes the SOAPAction header. RequestNamespace and ResponseNamespace
        /// set the namespace of the wrapper elements. Literal use with Wrapped style means the body
        /// holds one element named after the operation, with one child per parameter named after
        /// the C# parameter, so renaming a parameter changes the message. The same scheme holds for
        /// every operation attribute below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetNewChangeID", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetNewChangeID() {
            // Invoke finds this class's method by the name string and takes its attribute and
            // parameter list from there, so the string must match the method name exactly or the
            // call fails at runtime. An empty array sends an empty wrapper element.
            object[] results = this.Invoke("GetNewChangeID", new object[0]);
            // Slot 0 of results holds the deserialized return value. If that slot is null, the
            // cast yields null rather than throwing, so callers see null and not an empty string.
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns a handle at once. The callback runs
        /// when the request completes, and asyncState comes back through the handle's AsyncState.
        /// The handle must later be passed to EndGetNewChangeID to get the result.
        /// </summary>
        public System.IAsyncResult BeginGetNewChangeID(System.AsyncCallback callback, object asyncState) {
            // BeginInvoke takes its SOAP settings from the blocking GetNewChangeID found by this
            // name, which is why the Begin and End methods carry no attribute of their own.
            return this.BeginInvoke("GetNewChangeID", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the request behind the handle completes. Any failure during the call, such
        /// as a SOAP fault or a transport error, is thrown here rather than from the Begin method.
        /// </summary>
        public System.String EndGetNewChangeID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks slot 0 exactly as the blocking method does, so both paths give the same
            // string for the same response.
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Sends one integer, changeStatus. For example, GetChangeList(2) posts a GetChangeList
        /// wrapper containing a changeStatus element whose text is 2. The proxy places no limit on
        /// the value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetChangeList", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetChangeList(int changeStatus) {
            // The serializer pairs array slots with the blocking method's parameters by position,
            // so the array order must follow the parameter order.
            object[] results = this.Invoke("GetChangeList", new object[] {
                        changeStatus});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// The argument array here must match, slot for slot, the one built by GetChangeList,
        /// because the SOAP settings come from that method.
        /// </summary>
        public System.IAsyncResult BeginGetChangeList(int changeStatus, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetChangeList", new object[] {
                        changeStatus}, callback, asyncState);
        }
        
        /// <summary>
        /// Call once per handle from BeginGetChangeList; the result is the same string the blocking
        /// call would return.
        /// </summary>
        public System.String EndGetChangeList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Takes two strings, serverPath and userName, and sends them in that order. A null string
        /// is still sent, as an element flagged nil, since nothing here checks it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetApplicableDevTrackProject", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetApplicableDevTrackProject(string serverPath, string userName) {
            // serverPath goes into slot 0 and userName into slot 1, matching the parameter order;
            // swapping them would silently exchange the values on the wire.
            object[] results = this.Invoke("GetApplicableDevTrackProject", new object[] {
                        serverPath,
                        userName});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of GetApplicableDevTrackProject; the same two strings in the same
        /// order, then the callback and state.
        /// </summary>
        public System.IAsyncResult BeginGetApplicableDevTrackProject(string serverPath, string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetApplicableDevTrackProject", new object[] {
                        serverPath,
                        userName}, callback, asyncState);
        }
        
        /// <summary>
        /// Any fault from the remote lookup is thrown here, not from the Begin call.
        /// </summary>
        public System.String EndGetApplicableDevTrackProject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Takes eight arguments: six integers and two strings. It has the same list as
        /// SearchIssueEx except for the leading systemId. isAllIssues and isGetWorkFlowInfo are
        /// plain ints, not bools, so whatever numbers the caller passes are sent as they are.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/SearchIssueByVcsID", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String SearchIssueByVcsID(int systemId, int projectID, int subProjectID, int stateID, string userName, string keyword, int isAllIssues, int isGetWorkFlowInfo) {
            // Eight slots in parameter order. A mistake in position here would not fail to
            // compile, because every slot is object; it would only send wrong values.
            object[] results = this.Invoke("SearchIssueByVcsID", new object[] {
                        systemId,
                        projectID,
                        subProjectID,
                        stateID,
                        userName,
                        keyword,
                        isAllIssues,
                        isGetWorkFlowInfo});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Mirrors SearchIssueByVcsID argument for argument; the callback and state come after the
        /// eight operation arguments and are not sent.
        /// </summary>
        public System.IAsyncResult BeginSearchIssueByVcsID(int systemId, int projectID, int subProjectID, int stateID, string userName, string keyword, int isAllIssues, int isGetWorkFlowInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchIssueByVcsID", new object[] {
                        systemId,
                        projectID,
                        subProjectID,
                        stateID,
                        userName,
                        keyword,
                        isAllIssues,
                        isGetWorkFlowInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginSearchIssueByVcsID call and returns its string result, or throws the
        /// error the request met.
        /// </summary>
        public System.String EndSearchIssueByVcsID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Search without a system identifier: the seven arguments of SearchIssueByVcsID minus
        /// systemId, in the same relative order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/SearchIssueEx", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String SearchIssueEx(int projectID, int subProjectID, int stateID, string userName, string keyword, int isAllIssues, int isGetWorkFlowInfo) {
            // Seven slots; projectID leads here, while the ByVcsID variant puts systemId first, so
            // copying an array between the two needs care.
            object[] results = this.Invoke("SearchIssueEx", new object[] {
                        projectID,
                        subProjectID,
                        stateID,
                        userName,
                        keyword,
                        isAllIssues,
                        isGetWorkFlowInfo});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form with the same seven operation arguments as SearchIssueEx.
        /// </summary>
        public System.IAsyncResult BeginSearchIssueEx(int projectID, int subProjectID, int stateID, string userName, string keyword, int isAllIssues, int isGetWorkFlowInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchIssueEx", new object[] {
                        projectID,
                        subProjectID,
                        stateID,
                        userName,
                        keyword,
                        isAllIssues,
                        isGetWorkFlowInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginSearchIssueEx; errors surface here.
        /// </summary>
        public System.String EndSearchIssueEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Sends a single string named xmlData. Being a plain string, it is written as escaped
        /// element text, so any markup it contains travels as characters, not as nested XML
        /// elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/AddChange", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String AddChange(string xmlData) {
            // The proxy neither parses nor validates xmlData; malformed content is only rejected,
            // if at all, by the server.
            object[] results = this.Invoke("AddChange", new object[] {
                        xmlData});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking AddChange; the xmlData string is captured when the call starts.
        /// </summary>
        public System.IAsyncResult BeginAddChange(string xmlData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddChange", new object[] {
                        xmlData}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the server's string reply to AddChange or throws its fault.
        /// </summary>
        public System.String EndAddChange(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Same shape as AddChange: one string in, one string out, with only the operation name
        /// differing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/UpdateChange", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String UpdateChange(string xmlData) {
            // Here too the text is sent escaped and as given.
            object[] results = this.Invoke("UpdateChange", new object[] {
                        xmlData});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking UpdateChange.
        /// </summary>
        public System.IAsyncResult BeginUpdateChange(string xmlData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateChange", new object[] {
                        xmlData}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginUpdateChange.
        /// </summary>
        public System.String EndUpdateChange(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Identifies the change by an integer changeID. No range check is made on the client, so
        /// zero or negative values are sent as they are.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/DeleteChange", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String DeleteChange(int changeID) {
            // The int is boxed into the array; the serializer writes it as decimal text inside a
            // changeID element.
            object[] results = this.Invoke("DeleteChange", new object[] {
                        changeID});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking DeleteChange.
        /// </summary>
        public System.IAsyncResult BeginDeleteChange(int changeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteChange", new object[] {
                        changeID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reply string to DeleteChange or throws.
        /// </summary>
        public System.String EndDeleteChange(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Three arguments: changeID, userName and the int isGetWorkFlowInfo. The ByVcsID variant
        /// further down adds a leading systemId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetChangeInfo", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetChangeInfo(int changeID, string userName, int isGetWorkFlowInfo) {
            // Slot order is changeID, userName, isGetWorkFlowInfo, so an int, a string and an int.
            object[] results = this.Invoke("GetChangeInfo", new object[] {
                        changeID,
                        userName,
                        isGetWorkFlowInfo});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking GetChangeInfo with the same three operation arguments.
        /// </summary>
        public System.IAsyncResult BeginGetChangeInfo(int changeID, string userName, int isGetWorkFlowInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetChangeInfo", new object[] {
                        changeID,
                        userName,
                        isGetWorkFlowInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginGetChangeInfo.
        /// </summary>
        public System.String EndGetChangeInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Takes only a changeID; like DeleteChange, any int is accepted and sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/SubmitChange", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String SubmitChange(int changeID) {
            // Single boxed int.
            object[] results = this.Invoke("SubmitChange", new object[] {
                        changeID});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking SubmitChange.
        /// </summary>
        public System.IAsyncResult BeginSubmitChange(int changeID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SubmitChange", new object[] {
                        changeID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginSubmitChange and returns its reply string.
        /// </summary>
        public System.String EndSubmitChange(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Links changes to one issue. addChangeIDs and deleteChangeIDs are strings, not arrays, so
        /// any list format the server expects must already be built into them by the caller; this
        /// method does no splitting or joining.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/AddChangeLinkedIssue", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String AddChangeLinkedIssue(int projectID, int issueID, string addChangeIDs, string deleteChangeIDs) {
            // Four slots: two ints, then the two ID strings, add before delete.
            object[] results = this.Invoke("AddChangeLinkedIssue", new object[] {
                        projectID,
                        issueID,
                        addChangeIDs,
                        deleteChangeIDs});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking AddChangeLinkedIssue; the add and delete strings keep the same order as in
        /// the blocking call.
        /// </summary>
        public System.IAsyncResult BeginAddChangeLinkedIssue(int projectID, int issueID, string addChangeIDs, string deleteChangeIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddChangeLinkedIssue", new object[] {
                        projectID,
                        issueID,
                        addChangeIDs,
                        deleteChangeIDs}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginAddChangeLinkedIssue.
        /// </summary>
        public System.String EndAddChangeLinkedIssue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Parameterless; sends an empty wrapper element and returns the string the server
        /// supplies.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetVersionLinkSetting", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetVersionLinkSetting() {
            // new object[0] sends no arguments. Passing null instead of an empty array is not done
            // anywhere in this class.
            object[] results = this.Invoke("GetVersionLinkSetting", new object[0]);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking GetVersionLinkSetting.
        /// </summary>
        public System.IAsyncResult BeginGetVersionLinkSetting(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersionLinkSetting", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginGetVersionLinkSetting.
        /// </summary>
        public System.String EndGetVersionLinkSetting(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Another parameterless operation returning a string. It has the same form as
        /// GetVersionLinkSetting and the two GetVersionLinkFor operations further down, and only
        /// the operation name differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetVersionLinkForTortoiseSVN", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetVersionLinkForTortoiseSVN() {
            // No arguments.
            object[] results = this.Invoke("GetVersionLinkForTortoiseSVN", new object[0]);
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVersionLinkForTortoiseSVN(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersionLinkForTortoiseSVN", new object[0], callback, asyncState);
        }
        
        public System.String EndGetVersionLinkForTortoiseSVN(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Parameterless, same form as the operation above; the two differ only in the name sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetVersionLinkForRapidSVN", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetVersionLinkForRapidSVN() {
            // No arguments.
            object[] results = this.Invoke("GetVersionLinkForRapidSVN", new object[0]);
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVersionLinkForRapidSVN(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersionLinkForRapidSVN", new object[0], callback, asyncState);
        }
        
        public System.String EndGetVersionLinkForRapidSVN(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Parameterless round trip. A wrong Url or an unreachable server surfaces as an exception
        /// from Invoke, not as a returned string, so callers checking connectivity need to catch
        /// it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/TestConnection", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String TestConnection() {
            // Blocks for the full HTTP round trip, bounded by the base class Timeout.
            object[] results = this.Invoke("TestConnection", new object[0]);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking TestConnection; a transport failure is held until EndTestConnection.
        /// </summary>
        public System.IAsyncResult BeginTestConnection(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestConnection", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the test call; a normal return means the server answered.
        /// </summary>
        public System.String EndTestConnection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Takes only userName. It pairs with SaveChangeColumnInfo below, which takes the same
        /// userName plus an xmlData string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetChangeColumnInfo", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetChangeColumnInfo(string userName) {
            // One string slot.
            object[] results = this.Invoke("GetChangeColumnInfo", new object[] {
                        userName});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetChangeColumnInfo(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetChangeColumnInfo", new object[] {
                        userName}, callback, asyncState);
        }
        
        public System.String EndGetChangeColumnInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Sends userName and then xmlData. The text is escaped as in AddChange.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/SaveChangeColumnInfo", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String SaveChangeColumnInfo(string userName, string xmlData) {
            // Two string slots; swapping them would still compile and send each value under the
            // other's element name.
            object[] results = this.Invoke("SaveChangeColumnInfo", new object[] {
                        userName,
                        xmlData});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking SaveChangeColumnInfo with the same argument order.
        /// </summary>
        public System.IAsyncResult BeginSaveChangeColumnInfo(string userName, string xmlData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveChangeColumnInfo", new object[] {
                        userName,
                        xmlData}, callback, asyncState);
        }
        
        public System.String EndSaveChangeColumnInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Issue counterpart of GetChangeColumnInfo: same single userName argument, different
        /// operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetIssueColumnInfo", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetIssueColumnInfo(string userName) {
            // One string slot.
            object[] results = this.Invoke("GetIssueColumnInfo", new object[] {
                        userName});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetIssueColumnInfo(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIssueColumnInfo", new object[] {
                        userName}, callback, asyncState);
        }
        
        public System.String EndGetIssueColumnInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Issue counterpart of SaveChangeColumnInfo: userName then xmlData.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/SaveIssueColumnInfo", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String SaveIssueColumnInfo(string userName, string xmlData) {
            // Two string slots in parameter order.
            object[] results = this.Invoke("SaveIssueColumnInfo", new object[] {
                        userName,
                        xmlData});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginSaveIssueColumnInfo(string userName, string xmlData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveIssueColumnInfo", new object[] {
                        userName,
                        xmlData}, callback, asyncState);
        }
        
        public System.String EndSaveIssueColumnInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Sends changeStatus, userName and keyword. SearchChangeByVcsID sends the same three after
        /// a leading systemId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/SearchChange", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String SearchChange(int changeStatus, string userName, string keyword) {
            // An int followed by two strings.
            object[] results = this.Invoke("SearchChange", new object[] {
                        changeStatus,
                        userName,
                        keyword});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking SearchChange; the three operation arguments come before the callback and
        /// state.
        /// </summary>
        public System.IAsyncResult BeginSearchChange(int changeStatus, string userName, string keyword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchChange", new object[] {
                        changeStatus,
                        userName,
                        keyword}, callback, asyncState);
        }
        
        public System.String EndSearchChange(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Looks up one issue by projectID and issueID for a userName.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetIssueInfo", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetIssueInfo(int projectID, int issueID, string userName) {
            // Two ints then a string, in parameter order.
            object[] results = this.Invoke("GetIssueInfo", new object[] {
                        projectID,
                        issueID,
                        userName});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetIssueInfo(int projectID, int issueID, string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIssueInfo", new object[] {
                        projectID,
                        issueID,
                        userName}, callback, asyncState);
        }
        
        public System.String EndGetIssueInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Sends both projectID and projectName as given; the proxy does not check that they refer
        /// to the same project.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetProjectTree", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetProjectTree(int projectID, string projectName) {
            // An int slot then a string slot.
            object[] results = this.Invoke("GetProjectTree", new object[] {
                        projectID,
                        projectName});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProjectTree(int projectID, string projectName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectTree", new object[] {
                        projectID,
                        projectName}, callback, asyncState);
        }
        
        public System.String EndGetProjectTree(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Integer user ID in, string out. The reverse operation below also returns a string, so an
        /// ID obtained from it must be parsed before it can be passed back here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetSVNNameFromDTUserID", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetSVNNameFromDTUserID(int devTrackUserID) {
            // Single boxed int.
            object[] results = this.Invoke("GetSVNNameFromDTUserID", new object[] {
                        devTrackUserID});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSVNNameFromDTUserID(int devTrackUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSVNNameFromDTUserID", new object[] {
                        devTrackUserID}, callback, asyncState);
        }
        
        public System.String EndGetSVNNameFromDTUserID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// String name in, string result out; the result comes back as text even though the
        /// matching operation above takes an int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetDTUserIDFromSVNName", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetDTUserIDFromSVNName(string svnName) {
            // One string slot; a null name is sent as a nil element, not skipped.
            object[] results = this.Invoke("GetDTUserIDFromSVNName", new object[] {
                        svnName});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDTUserIDFromSVNName(string svnName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDTUserIDFromSVNName", new object[] {
                        svnName}, callback, asyncState);
        }
        
        public System.String EndGetDTUserIDFromSVNName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Parameterless string operation of the same form as GetVersionLinkSetting.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetVersionLinkForCC", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetVersionLinkForCC() {
            // No arguments.
            object[] results = this.Invoke("GetVersionLinkForCC", new object[0]);
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVersionLinkForCC(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersionLinkForCC", new object[0], callback, asyncState);
        }
        
        public System.String EndGetVersionLinkForCC(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// One string argument, sent under the element name name, because that is the C# parameter
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetDTUserIDFromCCName", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetDTUserIDFromCCName(string name) {
            // Single string slot.
            object[] results = this.Invoke("GetDTUserIDFromCCName", new object[] {
                        name});
            return ((System.String)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDTUserIDFromCCName(string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDTUserIDFromCCName", new object[] {
                        name}, callback, asyncState);
        }
        
        public System.String EndGetDTUserIDFromCCName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Extends GetApplicableDevTrackProject with a leading int systemId; serverPath and
        /// userName keep their relative order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetApplicableDevTrackProjectEx", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetApplicableDevTrackProjectEx(int systemId, string serverPath, string userName) {
            // systemId is in slot 0, so the two strings move to slots 1 and 2 compared with the
            // non-Ex version.
            object[] results = this.Invoke("GetApplicableDevTrackProjectEx", new object[] {
                        systemId,
                        serverPath,
                        userName});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking GetApplicableDevTrackProjectEx with the same three operation arguments.
        /// </summary>
        public System.IAsyncResult BeginGetApplicableDevTrackProjectEx(int systemId, string serverPath, string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetApplicableDevTrackProjectEx", new object[] {
                        systemId,
                        serverPath,
                        userName}, callback, asyncState);
        }
        
        public System.String EndGetApplicableDevTrackProjectEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// SearchChange with a leading systemId. For example, SearchChangeByVcsID(1, 0, "u", "")
        /// sends systemId 1, changeStatus 0, userName u and an empty keyword element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/SearchChangeByVcsID", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String SearchChangeByVcsID(int systemId, int changeStatus, string userName, string keyword) {
            // Four slots: two ints then two strings.
            object[] results = this.Invoke("SearchChangeByVcsID", new object[] {
                        systemId,
                        changeStatus,
                        userName,
                        keyword});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking SearchChangeByVcsID; argument order matches the blocking form.
        /// </summary>
        public System.IAsyncResult BeginSearchChangeByVcsID(int systemId, int changeStatus, string userName, string keyword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchChangeByVcsID", new object[] {
                        systemId,
                        changeStatus,
                        userName,
                        keyword}, callback, asyncState);
        }
        
        public System.String EndSearchChangeByVcsID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// GetChangeInfo with a leading systemId; the other three arguments keep their order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/GetChangeInfoByVcsID", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String GetChangeInfoByVcsID(int systemId, int changeID, string userName, int isGetWorkFlowInfo) {
            // Four slots: int, int, string, int.
            object[] results = this.Invoke("GetChangeInfoByVcsID", new object[] {
                        systemId,
                        changeID,
                        userName,
                        isGetWorkFlowInfo});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking GetChangeInfoByVcsID.
        /// </summary>
        public System.IAsyncResult BeginGetChangeInfoByVcsID(int systemId, int changeID, string userName, int isGetWorkFlowInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetChangeInfoByVcsID", new object[] {
                        systemId,
                        changeID,
                        userName,
                        isGetWorkFlowInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginGetChangeInfoByVcsID and returns its string, or throws its fault.
        /// </summary>
        public System.String EndGetChangeInfoByVcsID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Parameterless and returns a string. The class sets no CookieContainer, so any cookie the
        /// server issues is kept across calls only if a caller assigns one to this instance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/LogonSession4SessionCtrl", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String LogonSession4SessionCtrl() {
            // No arguments are sent.
            object[] results = this.Invoke("LogonSession4SessionCtrl", new object[0]);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking LogonSession4SessionCtrl.
        /// </summary>
        public System.IAsyncResult BeginLogonSession4SessionCtrl(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LogonSession4SessionCtrl", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginLogonSession4SessionCtrl.
        /// </summary>
        public System.String EndLogonSession4SessionCtrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Takes an int sessionID, while every operation here returns strings, so a session number
        /// taken from an earlier reply must be parsed by the caller first.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/LogOffUser4SessionCtrl", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.String LogOffUser4SessionCtrl(int sessionID) {
            // Single boxed int.
            object[] results = this.Invoke("LogOffUser4SessionCtrl", new object[] {
                        sessionID});
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking LogOffUser4SessionCtrl.
        /// </summary>
        public System.IAsyncResult BeginLogOffUser4SessionCtrl(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LogOffUser4SessionCtrl", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public System.String EndLogOffUser4SessionCtrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.String)(results[0]));
        }
        
        /// <summary>
        /// The only operation with no return value. The attribute does not set OneWay, so the call
        /// still waits for the server's reply and throws on a fault like the others.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.techexcel.com/VersionLinkService/Log", RequestNamespace="http://www.techexcel.com/VersionLinkService", ResponseNamespace="http://www.techexcel.com/VersionLinkService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Log(string msg, int level) {
            // The result array from Invoke is discarded because there is no return value to
            // unpack.
            this.Invoke("Log", new object[] {
                        msg,
                        level});
        }
        
        /// <summary>
        /// Non-blocking Log; msg and level are sent in that order.
        /// </summary>
        public System.IAsyncResult BeginLog(string msg, int level, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Log", new object[] {
                        msg,
                        level}, callback, asyncState);
        }
        
        /// <summary>
        /// Still has to be called to finish the request and to see any error, although it returns
        /// nothing.
        /// </summary>
        public void EndLog(System.IAsyncResult asyncResult) {
            // EndInvoke is called only for its waiting and exception behaviour; its result array
            // is ignored.
            this.EndInvoke(asyncResult);
        }
    }
}
