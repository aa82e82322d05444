// SOAP client of the job portal's candidate service (SearchCandidateForHRMS.asmx), which stands nowhere in
// the parts: the calls the screens make, at the address the settings give.
#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.SearchCandidateForHRMS {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.Web.Services.WebServiceBindingAttribute(Name="SearchCandidateForHRMSSoap", Namespace="http://tempuri.org/")]
    public partial class SearchCandidateForHRMS : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The constructor only sets the address, taken from the application settings; every call
        /// then uses this instance's Url, credentials and timeout from the base class, and callers
        /// can change Url afterwards.
        /// </summary>
        public SearchCandidateForHRMS() {
            this.Url = global::TORSADEX.HR.HRIS.UX.Properties.Settings.Default.TORSADEX_HR_HRIS_UX_SearchCandidateForHRMS_SearchCandidateForHRMS;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetApplicantsByCriteria", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetApplicantsByCriteria(string serviceKey, string compId, string criteria, int noOfRecords) {
            // Invoke sends the four arguments in this order as a wrapped, literal SOAP request and
            // blocks until the reply arrives or the timeout passes.
            object[] results = this.Invoke("GetApplicantsByCriteria", new object[] {
                        serviceKey,
                        compId,
                        criteria,
                        noOfRecords});
            // The first element is the operation's return value; a null reply passes through as
            // null, and any other type makes the cast throw.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ApplicantsDataReceivedACKByJobAppID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ApplicantsDataReceivedACKByJobAppID(string serviceKey, string criteria) {
            // Sends only the service key and the criteria string, with no company ID or record
            // count, unlike GetApplicantsByCriteria.
            object[] results = this.Invoke("ApplicantsDataReceivedACKByJobAppID", new object[] {
                        serviceKey,
                        criteria});
            // Unboxes the first result to bool; a null or non-bool reply throws at this cast.
            return ((bool)(results[0]));
        }

        // The calls CandidateSearch makes.
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetApplicationForHRMS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetApplicationForHRMS(string serviceKey, string criteria, string jobAppID) {
            // Three arguments travel in this order: the key, the criteria, then the job
            // application ID as a string.
            object[] results = this.Invoke("GetApplicationForHRMS", new object[] {
                        serviceKey,
                        criteria,
                        jobAppID});
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateApplicationMoveToHRMSStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateApplicationMoveToHRMSStatus(string serviceKey, string jobAppID) {
            // Carries only the key and the job application ID; the boolean reply is unboxed from
            // the first result, as in the acknowledgement call.
            object[] results = this.Invoke("UpdateApplicationMoveToHRMSStatus", new object[] {
                        serviceKey,
                        jobAppID});
            return ((bool)(results[0]));
        }

        // The calls CN_AssesmentForm, ExitInterviewForm and cn_exitinterview make.
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPreEmpFormForHRMS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPreEmpFormForHRMS(string serviceKey, string candidateID) {
            // Looks up by candidate ID rather than by employee ID; the reply is the first result
            // cast to DataSet.
            object[] results = this.Invoke("GetPreEmpFormForHRMS", new object[] {
                        serviceKey,
                        candidateID});
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetExtInterviewForm", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetExtInterviewForm(string serviceKey, string empID) {
            // Keyed by employee ID; like every call here, it runs synchronously on the calling
            // thread.
            object[] results = this.Invoke("GetExtInterviewForm", new object[] {
                        serviceKey,
                        empID});
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
