// More of the SOAP client of the job portal's candidate service: the calls CandidateSearch makes.
#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.SearchCandidateForHRMS {

    public partial class SearchCandidateForHRMS {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetApplicationForHRMS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetApplicationForHRMS(string serviceKey, string criteria, string jobAppID) {
            object[] results = this.Invoke("GetApplicationForHRMS", new object[] {
                        serviceKey,
                        criteria,
                        jobAppID});
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateApplicationMoveToHRMSStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateApplicationMoveToHRMSStatus(string serviceKey, string jobAppID) {
            object[] results = this.Invoke("UpdateApplicationMoveToHRMSStatus", new object[] {
                        serviceKey,
                        jobAppID});
            return ((bool)(results[0]));
        }
    }
}
