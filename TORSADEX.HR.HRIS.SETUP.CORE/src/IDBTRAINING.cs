/*
 * Adds to ICRUDOperations its own envelope-based create, update and delete calls, a training info
 * read, and an int max number per employee id.
 */
using TORSADEX.HR.HRIS.CORE;
namespace TORSADEX.HR.HRIS.SETUP.CORE
{
    public interface IDBTRAINING:ICRUDOperations
    {
        int selectMaxNo(string Emp_ID);
        int createTraining(IEnvelope enc);
        IEnvelope getEmpTrainingInfo(IEnvelope env);
        int updateTraining(IEnvelope env);
        int delteEmpTrainING(IEnvelope env);

    }//IDBTRAINING
}//Ns1
