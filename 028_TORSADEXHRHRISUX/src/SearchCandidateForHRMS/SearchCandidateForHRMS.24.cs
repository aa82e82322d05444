// More of the SOAP client of the job portal's candidate service: the calls CN_AssesmentForm, ExitInterviewForm
// and cn_exitinterview make.
#pragma warning disable 1591

namespace TORSADEX.HR.HRIS.UX.SearchCandidateForHRMS {

    public partial class SearchCandidateForHRMS {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPreEmpFormForHRMS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPreEmpFormForHRMS(string serviceKey, string candidateID) {
            object[] results = this.Invoke("GetPreEmpFormForHRMS", new object[] {
                        serviceKey,
                        candidateID});
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetExtInterviewForm", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetExtInterviewForm(string serviceKey, string empID) {
            object[] results = this.Invoke("GetExtInterviewForm", new object[] {
                        serviceKey,
                        empID});
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
