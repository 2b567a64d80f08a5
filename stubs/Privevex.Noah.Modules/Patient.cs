// Stand-in for the patient data of Noah's module API (Privevex.Noah.Modules in ModuleAPI.dll): a
// patient, its sessions and the actions (measurements and fittings) stored in them, in memory.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// A patient; text that was not entered is empty.
    /// </summary>
    public class Patient
    {
        public int Id { get; set; }
        public string Number { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string MiddleName { get; set; } = "";
        public string LastName { get; set; } = "";
        public DateTime BirthDate { get; set; }
        /// <summary>
        /// 0 unknown, 1 male, 2 female.
        /// </summary>
        public short Gender { get; set; }
        public string Address1 { get; set; } = "";
        public string Address2 { get; set; } = "";
        public string City { get; set; } = "";
        public string Province { get; set; } = "";
        public string PostalCode { get; set; } = "";
        public string HomeTelephone { get; set; } = "";
        public string WorkTelephone { get; set; } = "";
        public string Email { get; set; } = "";
        public string Insurance1 { get; set; } = "";
        public string Insurance2 { get; set; } = "";
        public string Physician { get; set; } = "";
        public string Referral { get; set; } = "";
        public DateTime CreateDate { get; set; }
        public string CreatedBy { get; set; } = "";
        public Sessions Sessions { get; } = new Sessions();
    }

    /// <summary>
    /// A patient's sessions, oldest first; adding a session stores its actions, which get their ids
    /// and creation time then.
    /// </summary>
    public class Sessions : Collection<Session>
    {
        private static int m_LastActionId;

        protected override void InsertItem(int index, Session item)
        {
            foreach (Action action in item.Actions)
            {
                action.Id = ++m_LastActionId;
                action.CreateDate = DateTime.Now;
            }
            base.InsertItem(index, item);
        }
    }

    public class Session
    {
        public List<Action> Actions { get; } = new List<Action>();
    }

    /// <summary>
    /// The type of an action's data: its code, and the format of its public data.
    /// </summary>
    public class DataType
    {
        public short Code { get; set; }
        public short Format { get; set; }
        public short FormatExt { get; set; }
    }

    public class Action
    {
        private byte[] m_PublicData;
        private byte[] m_PrivateData;

        /// <summary>
        /// 0 until the action is stored in a session.
        /// </summary>
        public int Id { get; internal set; }
        public DateTime CreateDate { get; internal set; }
        public string Description { get; set; } = "";
        public short DeviceType { get; set; }
        public DataType DataType { get; set; }
        /// <summary>
        /// The ids of the actions this one refers to, such as the audiogram a fitting was made for.
        /// </summary>
        public int[] ReferencedActions { get; set; }

        public byte[] GetPublicData() { return m_PublicData; }
        public void SetPublicData(byte[] data) { m_PublicData = data; }
        public void SetPrivateData(byte[] data) { m_PrivateData = data; }
    }
}
