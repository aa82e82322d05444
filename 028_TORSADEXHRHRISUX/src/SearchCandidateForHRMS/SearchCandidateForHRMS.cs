// SOAP client of the job portal's candidate service (SearchCandidateForHRMS.asmx), which stands nowhere in
// the parts: the calls the screens make, at the address the settings give.
#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.SearchCandidateForHRMS {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.Web.Services.WebServiceBindingAttribute(Name="SearchCandidateForHRMSSoap", Namespace="http://tempuri.org/")]
    public partial class SearchCandidateForHRMS : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public SearchCandidateForHRMS() {
            this.Url = global::TORSADEX.HR.HRIS.UX.Properties.Settings.Default.TORSADEX_HR_HRIS_UX_SearchCandidateForHRMS_SearchCandidateForHRMS;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetApplicantsByCriteria", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetApplicantsByCriteria(string serviceKey, string compId, string criteria, int noOfRecords) {
            object[] results = this.Invoke("GetApplicantsByCriteria", new object[] {
                        serviceKey,
                        compId,
                        criteria,
                        noOfRecords});
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ApplicantsDataReceivedACKByJobAppID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ApplicantsDataReceivedACKByJobAppID(string serviceKey, string criteria) {
            object[] results = this.Invoke("ApplicantsDataReceivedACKByJobAppID", new object[] {
                        serviceKey,
                        criteria});
            return ((bool)(results[0]));
        }
    }
}
