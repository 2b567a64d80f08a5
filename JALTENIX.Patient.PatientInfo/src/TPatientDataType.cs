/*
 * Lists the instrument kinds, the add/edit/view/delete operations, the origin of a product and the
 * patient search modes. Only TPatientSearchCriteria is used in the code shown, where it selects
 * the matching rule in TPatientList.Filter.
 */
using JALTENIX.App.Types;
using JALTENIX.App.Database;
using JALTENIX.App.Tools;
using JALTENIX.App.Logging;
using FirebirdSql.Data.FirebirdClient;

namespace JALTENIX.Patient.PatientInfo
{
    public enum TInstrumentType
    {
        None,
        HearingInstrument,
        AssistiveLearningDevice,
        MusicianMonitor,
        HearingProtectionDevice
    }

    public enum TOperationType
    {
        Add,
        Edit,
        View,
        Delete
    }

    public enum TProductOrigin
    {
        SoldByClinician,
        SoldByCompetitor
    }   
    public enum TPatientSearchCriteria
    {
        /// <summary>
        /// All matches a first or last name prefix, and also looks up serial numbers in the
        /// database when the text is three or more digits.
        /// </summary>
        All,
        LastName,
        FirstName,
        PatientID,
        SerialNumber,
        Phone,
        FirstAndLastName
    }
}
