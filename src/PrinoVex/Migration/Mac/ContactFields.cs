/*
 * Holds one contact's details as public, writable fields with no behaviour of their own. Every
 * string field starts as an empty string and both date fields start at DateTime.MinValue, so a
 * value that is never assigned reads as empty or as the minimum date, never as null.
 */
using System;
using System.Windows.Forms;
using PrinoVex.Gadgets;
using Redemption;

using PrinoVex;


namespace PrinoVex.Migration.Mac
{
    internal class ContactFields
    {
        public string Email1Address = "";
        public string Email2Address = "";
        public string Email3Address = "";
        public string FirstName = "";
        public string LastName = "";
        public string MiddleName = "";
        /// <summary>
        /// DateTime cannot be null, so DateTime.MinValue stands for an anniversary that was never
        /// filled in; Birthday below uses the same marker.
        /// </summary>
        public DateTime Anniversary = DateTime.MinValue;
        public string AssistantTelephoneNumber = "";
        public DateTime Birthday = DateTime.MinValue;
        public string BusinessAddressCity = "";
        public string CompanyNameOLM = "";
        public string BusinessAddressCountry = "";
        public string Department = "";
        public string BusinessFaxNumber = "";
        public string BusinessTelephoneNumber = "";
        public string BusinessHomePage = "";
        public string BusinessAddressStreet = "";
        public string BusinessAddressState = "";
        public string Business2TelephoneNumber = "";
        public string BusinessAddressPostalCode = "";
        public string MobileTelephoneNumber = "";
        public string HomeAddressCity = "";
        public string HomeAddressCountry = "";
        public string HomeFaxNumber = "";
        public string HomeTelephoneNumber = "";
        public string Home2TelephoneNumber = "";
        public string HomeAddressState = "";
        public string HomeAddressStreet = "";
        public string WebPage = "";
        public string HomeAddressPostalCode = "";
        public string Hobby = "";
        public string PagerNumber = "";
        public string Body = "";
        public string NickName = "";
        public string JobTitile = "";

    }
}
