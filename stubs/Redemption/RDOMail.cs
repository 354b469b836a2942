// Stand-in for the Redemption COM library (Outlook's Extended MAPI), which cannot be had here.
// Items keep the properties set on them; a saved item shows in its store's XML listing, and a
// contact saves as a real vCard file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>
    /// Imitates Redemption's mail, contact, contact group and appointment items. Each item property
    /// is kept in a per-item dictionary keyed by the property's own name through CallerMemberName,
    /// so a property that was never set reads as its type's default. Save adds the item to the item
    /// list of the folder that made it, and the store's XML listing reads from that list. A
    /// contact's SaveAs writes a vCard file. Recipients, group members and attachments are kept as
    /// plain lists.
    /// </summary>
    public enum rdoBusyStatus { olFree = 0, olTentative = 1, olBusy = 2, olOutOfOffice = 3 }

    public enum rdoRecurrenceType { olRecursYearly = 5 }

    /// <summary>
    /// A message. Its properties are kept by name, in the order they were first set.
    /// </summary>
    public class RDOMail
    {
        internal RDOFolder m_oFolder;
        protected Dictionary<string, object> m_dictProps = new Dictionary<string, object>();
        public RDORecipients Recipients = new RDORecipients();
        public RDOAttachments Attachments = new RDOAttachments();

        protected T Get<T>([CallerMemberName] string p_strName = null)
        {
            object oValue;
            return m_dictProps.TryGetValue(p_strName, out oValue) ? (T)oValue : default(T);
        }

        /// <summary>
        /// A string property that was never set reads as "", as it does through MAPI.
        /// </summary>
        protected string Text([CallerMemberName] string p_strName = null)
        {
            return Get<string>(p_strName) ?? "";
        }

        protected void Set(object p_oValue, [CallerMemberName] string p_strName = null)
        {
            m_dictProps[p_strName] = p_oValue;
        }

        public string Subject { get { return Text(); } set { Set(value); } }
        public string Body { get { return Text(); } set { Set(value); } }
        public string HTMLBody { get { return Text(); } set { Set(value); } }
        public string Categories { get { return Text(); } set { Set(value); } }
        public string To { get { return Text(); } set { Set(value); } }
        public string CC { get { return Text(); } set { Set(value); } }
        public string SenderName { get { return Text(); } set { Set(value); } }
        public string SenderEmailAddress { get { return Text(); } set { Set(value); } }
        public string SentOnBehalfOfName { get { return Text(); } set { Set(value); } }
        public DateTime SentOn { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime ReceivedTime { get { return Get<DateTime>(); } set { Set(value); } }
        public int FlagStatus { get { return Get<int>(); } set { Set(value); } }
        public int BodyFormat { get { return Get<int>(); } set { Set(value); } }
        public int Sensitivity { get { return Get<int>(); } set { Set(value); } }
        public bool Sent { get { return Get<bool>(); } set { Set(value); } }
        public bool DownloadPictures { get { return Get<bool>(); } set { Set(value); } }

        /// <summary>
        /// Puts the item into its folder; a second save keeps it where it is.
        /// </summary>
        public void Save()
        {
            if (!m_oFolder.Items.m_lstItems.Contains(this))
            {
                m_oFolder.Items.m_lstItems.Add(this);
            }
        }

        /// <summary>
        /// Only contacts are saved as files here, as vCards.
        /// </summary>
        public virtual void SaveAs(string p_strPath, object p_oType)
        {
            // Non-contact items always throw here, whereas Redemption's SaveAs also writes other
            // items in the formats it supports, such as MSG.
            throw new NotSupportedException("This stand-in saves only contacts, as vCards.");
        }

        internal virtual XElement ToXml()
        {
            XElement oItem = new XElement("item", new XAttribute("type", GetType().Name));
            foreach (KeyValuePair<string, object> oProp in m_dictProps)
            {
                oItem.Add(new XElement(oProp.Key, oProp.Value));
            }
            return oItem;
        }
    }

    public class RDOContactItem : RDOMail
    {
        public string FirstName { get { return Text(); } set { Set(value); } }
        public string MiddleName { get { return Text(); } set { Set(value); } }
        public string LastName { get { return Text(); } set { Set(value); } }
        public string FullName { get { return Text(); } set { Set(value); } }
        public string NickName { get { return Text(); } set { Set(value); } }
        public string Email1Address { get { return Text(); } set { Set(value); } }
        public string Email2Address { get { return Text(); } set { Set(value); } }
        public string Email3Address { get { return Text(); } set { Set(value); } }
        public string CompanyName { get { return Text(); } set { Set(value); } }
        public string Department { get { return Text(); } set { Set(value); } }
        public string JobTitle { get { return Text(); } set { Set(value); } }
        public string WebPage { get { return Text(); } set { Set(value); } }
        public string BusinessHomePage { get { return Text(); } set { Set(value); } }
        public string Hobby { get { return Text(); } set { Set(value); } }
        public DateTime Birthday { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime Anniversary { get { return Get<DateTime>(); } set { Set(value); } }
        public string BusinessTelephoneNumber { get { return Text(); } set { Set(value); } }
        public string Business2TelephoneNumber { get { return Text(); } set { Set(value); } }
        public string BusinessFaxNumber { get { return Text(); } set { Set(value); } }
        public string AssistantTelephoneNumber { get { return Text(); } set { Set(value); } }
        public string HomeTelephoneNumber { get { return Text(); } set { Set(value); } }
        public string Home2TelephoneNumber { get { return Text(); } set { Set(value); } }
        public string HomeFaxNumber { get { return Text(); } set { Set(value); } }
        public string MobileTelephoneNumber { get { return Text(); } set { Set(value); } }
        public string PagerNumber { get { return Text(); } set { Set(value); } }
        public string BusinessAddressStreet { get { return Text(); } set { Set(value); } }
        public string BusinessAddressCity { get { return Text(); } set { Set(value); } }
        public string BusinessAddressState { get { return Text(); } set { Set(value); } }
        public string BusinessAddressPostalCode { get { return Text(); } set { Set(value); } }
        public string BusinessAddressCountry { get { return Text(); } set { Set(value); } }
        public string HomeAddressStreet { get { return Text(); } set { Set(value); } }
        public string HomeAddressCity { get { return Text(); } set { Set(value); } }
        public string HomeAddressState { get { return Text(); } set { Set(value); } }
        public string HomeAddressPostalCode { get { return Text(); } set { Set(value); } }
        public string HomeAddressCountry { get { return Text(); } set { Set(value); } }

        /// <summary>
        /// Writes the contact as a vCard 3.0 file (type 6), with a line for each property set.
        /// </summary>
        public override void SaveAs(string p_strPath, object p_oType)
        {
            // p_oType is never read, so every type gives a vCard 3.0 text here, whereas Redemption
            // writes the format the type names.
            StringBuilder sbCard = new StringBuilder("BEGIN:VCARD\r\nVERSION:3.0\r\n");
            sbCard.Append("N:" + Esc(LastName) + ";" + Esc(FirstName) + ";" + Esc(MiddleName) + ";;\r\n");
            sbCard.Append("FN:" + Esc(FullName) + "\r\n");
            AddLine(sbCard, "NICKNAME", NickName);
            AddLine(sbCard, "ORG", Esc(CompanyName) + (Department == "" ? "" : ";" + Esc(Department)), false);
            AddLine(sbCard, "TITLE", JobTitle);
            foreach (string strEmail in new[] { Email1Address, Email2Address, Email3Address })
            {
                AddLine(sbCard, "EMAIL;TYPE=INTERNET", strEmail);
            }
            AddLine(sbCard, "TEL;TYPE=WORK,VOICE", BusinessTelephoneNumber);
            AddLine(sbCard, "TEL;TYPE=WORK,VOICE", Business2TelephoneNumber);
            AddLine(sbCard, "TEL;TYPE=WORK,FAX", BusinessFaxNumber);
            AddLine(sbCard, "TEL;TYPE=HOME,VOICE", HomeTelephoneNumber);
            AddLine(sbCard, "TEL;TYPE=HOME,VOICE", Home2TelephoneNumber);
            AddLine(sbCard, "TEL;TYPE=HOME,FAX", HomeFaxNumber);
            AddLine(sbCard, "TEL;TYPE=CELL", MobileTelephoneNumber);
            AddLine(sbCard, "TEL;TYPE=PAGER", PagerNumber);
            AddLine(sbCard, "TEL;TYPE=X-ASSISTANT", AssistantTelephoneNumber);
            AddLine(sbCard, "ADR;TYPE=WORK", ";;" + Esc(BusinessAddressStreet) + ";" + Esc(BusinessAddressCity) + ";" + Esc(BusinessAddressState) + ";" + Esc(BusinessAddressPostalCode) + ";" + Esc(BusinessAddressCountry), false);
            AddLine(sbCard, "ADR;TYPE=HOME", ";;" + Esc(HomeAddressStreet) + ";" + Esc(HomeAddressCity) + ";" + Esc(HomeAddressState) + ";" + Esc(HomeAddressPostalCode) + ";" + Esc(HomeAddressCountry), false);
            AddLine(sbCard, "BDAY", Day(Birthday));
            AddLine(sbCard, "X-ANNIVERSARY", Day(Anniversary));
            AddLine(sbCard, "URL", WebPage != "" ? WebPage : BusinessHomePage);
            AddLine(sbCard, "CATEGORIES", Categories);
            AddLine(sbCard, "NOTE", Body);
            sbCard.Append("END:VCARD\r\n");
            File.WriteAllText(p_strPath, sbCard.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Adds "NAME:value" unless the value holds nothing but separators.
        /// </summary>
        private static void AddLine(StringBuilder p_sbCard, string p_strName, string p_strValue, bool p_bEscape = true)
        {
            if (p_strValue.Trim(';') != "")
            {
                p_sbCard.Append(p_strName + ":" + (p_bEscape ? Esc(p_strValue) : p_strValue) + "\r\n");
            }
        }

        /// <summary>
        /// DateTime.MinValue stands for no date.
        /// </summary>
        private static string Day(DateTime p_dtValue)
        {
            return p_dtValue == DateTime.MinValue ? "" : p_dtValue.ToString("yyyy-MM-dd");
        }

        private static string Esc(string p_strValue)
        {
            return p_strValue.Replace("\\", "\\\\").Replace(",", "\\,").Replace(";", "\\;").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }

    /// <summary>
    /// A contact group. Each member added is kept and shows in the store's listing.
    /// </summary>
    public class RDODistListItem : RDOMail
    {
        private List<string[]> m_lstMembers = new List<string[]>();

        public string DLName { get { return Text(); } set { Set(value); } }

        public void AddMemberEx(string p_strName, string p_strAddress, string p_strAddressType)
        {
            m_lstMembers.Add(new[] { p_strName, p_strAddress, p_strAddressType });
        }

        internal override XElement ToXml()
        {
            XElement oItem = base.ToXml();
            foreach (string[] arrMember in m_lstMembers)
            {
                oItem.Add(new XElement("member", new XAttribute("name", arrMember[0]), new XAttribute("address", arrMember[1]), new XAttribute("addressType", arrMember[2])));
            }
            return oItem;
        }
    }

    public class RDOAppointmentItem : RDOMail
    {
        private RDORecurrencePattern m_oPattern;

        public string Location { get { return Text(); } set { Set(value); } }
        public DateTime Start { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime End { get { return Get<DateTime>(); } set { Set(value); } }
        public bool AllDayEvent { get { return Get<bool>(); } set { Set(value); } }
        public bool ReminderSet { get { return Get<bool>(); } set { Set(value); } }
        public int ReminderMinutesBeforeStart { get { return Get<int>(); } set { Set(value); } }
        public rdoBusyStatus BusyStatus { get { return Get<rdoBusyStatus>(); } set { Set(value); } }

        /// <summary>
        /// Makes the appointment recurring; the pattern is the same object on every call.
        /// </summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            return m_oPattern ?? (m_oPattern = new RDORecurrencePattern());
        }
    }

    public class RDORecurrencePattern
    {
        public rdoRecurrenceType RecurrenceType;
        public DateTime PatternStartDate;
        public DateTime EndTime;
        public bool NoEndDate;
    }

    /// <summary>
    /// A message's recipients, each as name, address and type.
    /// </summary>
    public class RDORecipients
    {
        internal List<string[]> m_lstRecipients = new List<string[]>();

        /// <summary>
        /// Returns nothing here, whereas Redemption's Add returns the new recipient.
        /// </summary>
        public void Add(string p_strName)
        {
            AddEx(p_strName, "", "", "");
        }

        public void AddEx(string p_strName, string p_strAddress, string p_strAddressType, string p_strType)
        {
            m_lstRecipients.Add(new[] { p_strName, p_strAddress, p_strAddressType, p_strType });
        }
    }

    /// <summary>
    /// A message's attachments, by their display names.
    /// </summary>
    public class RDOAttachments
    {
        internal List<object> m_lstAttachments = new List<object>();

        public int Count
        {
            get { return m_lstAttachments.Count; }
        }

        /// <summary>
        /// Only the display name is kept: the file at p_strPath is never opened and the type and
        /// position are ignored, whereas Redemption attaches the file's content.
        /// </summary>
        public void Add(string p_strPath, int p_iType, int p_iPosition, object p_oDisplayName)
        {
            m_lstAttachments.Add(p_oDisplayName);
        }
    }
}
