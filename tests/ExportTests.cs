/*
 * Runs the OLM conversion end to end on small archives built by the tests themselves. WriteOlm
 * writes a stored zip of address book XML entries into a fresh temp folder. ConvertOlm then sets
 * the static target option and calls the exporter on that archive, and each test reads back what
 * lands in the folder. The Redemption store writes its .pst as an XML listing, so XDocument can
 * load it; CSV output is parsed with TextFieldParser and vCards are read as text. The tests cover
 * PST, CSV and vCard targets, a fifteen-contact trial limit, numbered names on later runs, shared
 * and locked archives, broken XML and an archive with no contacts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.VisualBasic.FileIO;
using Xunit;

namespace PrinoVex.Migration.Mac.Tests
{
    /// <summary>
    /// Each test writes an .olm archive and converts it as ExportControl's worker does.
    /// </summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// Entry names inside the archive under which the tests place the address book's contacts
        /// and groups XML.
        /// </summary>
        const string Contacts = "Local/Address Book/Contacts.xml", Groups = "Local/Address Book/Groups.xml";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty folder, which
        /// Dispose removes with everything in it.
        /// </summary>
        readonly string m_strDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        /// <summary>
        /// When true, WriteOlm sets bit 3 of each entry's flags and writes a data descriptor after
        /// the data.
        /// </summary>
        bool m_bDescriptors;

        public void Dispose()
        {
            Directory.Delete(m_strDir, true);
        }

        static string Contact(string p_strFirst, string p_strMiddle, string p_strLast, string p_strEmail, string p_strExtra = "")
        {
            return "<contact><OPFContactCopyFirstName>" + p_strFirst + "</OPFContactCopyFirstName><OPFContactCopyMiddleName>" + p_strMiddle
                + "</OPFContactCopyMiddleName><OPFContactCopyLastName>" + p_strLast + "</OPFContactCopyLastName><OPFContactCopyDefaultEmailAddress>"
                + "<contactEmailAddress OPFContactEmailAddressAddress='" + p_strEmail + "'/></OPFContactCopyDefaultEmailAddress>" + p_strExtra + "</contact>";
        }

        /// <summary>
        /// Ann carries a second address, birthday, mobile number, a company name with a comma
        /// (checks CSV quoting) and a country; Bob has only names and a default address.
        /// </summary>
        static readonly string BookContacts = "<contacts>" + Contact("Ann", "", "Lee", "ann@x.org",
            "<OPFContactCopyEmailAddressList1><contactEmailAddress OPFContactEmailAddressAddress='ann@home.org'/></OPFContactCopyEmailAddressList1>"
            + "<OPFContactCopyBirthday>1980-02-03</OPFContactCopyBirthday><OPFContactCopyCellPhone>555-0101</OPFContactCopyCellPhone>"
            + "<OPFContactCopyBusinessCompany>Acme, Inc.</OPFContactCopyBusinessCompany><OPFContactCopyBusinessCountry>Peru</OPFContactCopyBusinessCountry>") + Contact("Bob", "J", "Kay", "bob@x.org") + "</contacts>";

        /// <summary>
        /// Team has one member and Friends has two; Carl is not among the contacts, so his card can
        /// only come from the group data.
        /// </summary>
        static readonly string BookGroups = "<groups>"
            + "<group><OPFGroupCopyDisplayName>Team</OPFGroupCopyDisplayName><OPFGroupCopyMemberList>"
            + "<emailAddress OPFContactEmailAddressName='Ann Lee' OPFContactEmailAddressAddress='ann@x.org'/></OPFGroupCopyMemberList></group>"
            + "<group><OPFGroupCopyDisplayName>Friends</OPFGroupCopyDisplayName><OPFGroupCopyMemberList>"
            + "<emailAddress OPFContactEmailAddressName='Bob Kay' OPFContactEmailAddressAddress='bob@x.org'/>"
            + "<emailAddress OPFContactEmailAddressName='Carl' OPFContactEmailAddressAddress='carl@x.org'/></OPFGroupCopyMemberList></group></groups>";

        /// <summary>
        /// Writes a stored zip (method 0) of the name and text pairs given. With m_bDescriptors, each
        /// entry's data is followed by a data descriptor, as a streaming writer leaves it.
        /// </summary>
        string WriteOlm(params string[] p_arrEntries)
        {
            // The name is fixed, so every output is expected as book.* or named after contacts and
            // groups in the same folder.
            string strPath = Path.Combine(m_strDir, "book.olm");
            // The central directory is built in memory alongside the entries and appended once all
            // entries are written.
            MemoryStream oCentral = new MemoryStream();
            using (BinaryWriter oZip = new BinaryWriter(File.Create(strPath)), oDir = new BinaryWriter(oCentral))
            {
                for (int i = 0; i < p_arrEntries.Length; i += 2)
                {
                    byte[] arrName = Encoding.UTF8.GetBytes(p_arrEntries[i]), arrData = Encoding.UTF8.GetBytes(p_arrEntries[i + 1]);
                    // Standard zip CRC-32: starts at all ones, works bit by bit with the reflected
                    // polynomial 0xEDB88320, and is stored complemented as ~iCrc.
                    uint iCrc = 0xFFFFFFFF;
                    foreach (byte b in arrData)
                    {
                        iCrc ^= b;
                        for (int k = 0; k < 8; k++)
                            iCrc = (iCrc & 1) != 0 ? (iCrc >> 1) ^ 0xEDB88320 : iCrc >> 1;
                    }
                    // The local header's offset is kept for this entry's central directory record.
                    int iOffset = (int)oZip.BaseStream.Position;
                    oZip.Write(0x04034b50);
                    // Only the central record has the leading version-made-by field; from there
                    // on, both records share the field sequence written in the loop.
                    oDir.Write(0x02014b50);
                    oDir.Write((short)20);
                    foreach (BinaryWriter oOut in new[] { oZip, oDir })
                    {
                        // The int after the version fills the flag and method fields together: 8
                        // sets bit 3 with method 0 (stored), 0 leaves both zero; the next zero int
                        // is time and date.
                        oOut.Write((short)20); oOut.Write(m_bDescriptors ? 8 : 0); oOut.Write(0);
                        // Both size fields equal the data length because stored entries are not
                        // compressed; the headers carry CRC and sizes even when a descriptor
                        // follows.
                        oOut.Write(~iCrc); oOut.Write(arrData.Length); oOut.Write(arrData.Length);
                        oOut.Write((short)arrName.Length); oOut.Write((short)0);
                    }
                    // Ten zero bytes cover comment length, disk number, internal attributes (two
                    // bytes each) and external attributes (four bytes), before the local header
                    // offset and the name.
                    oDir.Write(new byte[10]); oDir.Write(iOffset); oDir.Write(arrName);
                    oZip.Write(arrName); oZip.Write(arrData);
                    if (m_bDescriptors)
                    {
                        // Descriptor after the data: signature, CRC, then compressed and
                        // uncompressed sizes.
                        oZip.Write(0x08074b50); oZip.Write(~iCrc); oZip.Write(arrData.Length); oZip.Write(arrData.Length);
                    }
                }
                // iStart is where the central directory begins; each entry used two strings, so
                // three pairs give iCount 3.
                int iStart = (int)oZip.BaseStream.Position, iCount = p_arrEntries.Length / 2;
                oZip.Write(oCentral.ToArray());
                // End record: signature, both disk numbers as one zero int, entries on this disk
                // and in total, directory size, directory offset, and comment length 0.
                oZip.Write(0x06054b50); oZip.Write(0); oZip.Write((short)iCount); oZip.Write((short)iCount);
                oZip.Write((int)oCentral.Length); oZip.Write(iStart); oZip.Write((short)0);
            }
            return strPath;
        }

        /// <summary>
        /// Converts into m_strDir as ExportControl's worker does, with the target format set.
        /// </summary>
        void ConvertOlm(string p_strOption, string p_strOlm)
        {
            // A static field, so each conversion sets it first rather than relying on what an
            // earlier test left.
            MessageClass.strOptionSelected = p_strOption;
            new ExportToPST().convertOlmToPst(p_strOlm, m_strDir);
        }

        /// <summary>
        /// Quoted fields are honoured, so "Acme, Inc." stays one field instead of splitting at its
        /// comma.
        /// </summary>
        static List<string[]> ReadCsv(string p_strPath)
        {
            List<string[]> lstRows = new List<string[]>();
            using (TextFieldParser oParser = new TextFieldParser(p_strPath) { Delimiters = new[] { "," }, HasFieldsEnclosedInQuotes = true })
                while (!oParser.EndOfData)
                    lstRows.Add(oParser.ReadFields());
            return lstRows;
        }

        [Fact]
        public void OlmToPst_WritesContactsAndEachGroupWithOnlyItsMembers()
        {
            // The first entry's data holds a local header signature; its size comes from its header.
            ConvertOlm("OLMTOPST", WriteOlm("Local/a.bin", "xPK\u0003\u0004y", Contacts, BookContacts, Groups, BookGroups));

            // Single demands exactly one folder under the IPM root: a Contact folder, with no
            // other folders beside it.
            XElement oFolder = XDocument.Load(Path.Combine(m_strDir, "book.pst")).Root.Elements("folder").Single();
            Assert.Equal("Contact", (string)oFolder.Attribute("name"));
            XElement[] arrContacts = oFolder.Elements("item").Where(o => (string)o.Attribute("type") == "RDOContactItem").ToArray();
            // Full names are expected as the parts joined without spaces: Ann, empty, Lee gives
            // AnnLee; Bob, J, Kay gives BobJKay.
            Assert.Equal(new[] { "AnnLee", "BobJKay" }, arrContacts.Select(o => (string)o.Element("FullName")));
            Assert.Equal(new[] { "ann@x.org", "bob@x.org" }, arrContacts.Select(o => (string)o.Element("Email1Address")));
            // Bob's Email2Address must exist as an empty element, since a missing element would
            // cast to null, not "".
            Assert.Equal(new[] { "ann@home.org", "" }, arrContacts.Select(o => (string)o.Element("Email2Address")));
            // The listing writes the DateTime in XML form, which the explicit XElement cast reads
            // back.
            Assert.Equal(new DateTime(1980, 2, 3), (DateTime)arrContacts[0].Element("Birthday"));
            Assert.Equal("555-0101", (string)arrContacts[0].Element("MobileTelephoneNumber"));
            Assert.Equal("Peru", (string)arrContacts[0].Element("BusinessAddressCountry"));

            // Each group becomes one line of its name and members, so a member turning up in the
            // wrong group changes the string.
            var lstGroups = oFolder.Elements("item").Where(o => (string)o.Attribute("type") == "RDODistListItem")
                .Select(o => (string)o.Element("DLName") + ": " + string.Join(";", o.Elements("member").Select(m => (string)m.Attribute("name") + " <" + (string)m.Attribute("address") + ">")));
            Assert.Equal(new[] { "Team: Ann Lee <ann@x.org>", "Friends: Bob Kay <bob@x.org>;Carl <carl@x.org>" }, lstGroups);
        }

        [Fact]
        public void OlmToCsv_WritesContactRowsAndAMemberRowForEachGroupMember()
        {
            ConvertOlm("OLMTOCSV", WriteOlm(Contacts, BookContacts, Groups, BookGroups));

            List<string[]> lstContacts = ReadCsv(Path.Combine(m_strDir, "book.csv"));
            string[] arrHeader = lstContacts[0];
            Assert.Equal("Full Name", arrHeader[0]);
            Assert.Equal(new[] { "AnnLee", "BobJKay" }, lstContacts.Skip(1).Select(r => r[0]));
            // Every row, header included, must have as many fields as the header.
            Assert.All(lstContacts, r => Assert.Equal(arrHeader.Length, r.Length));
            Assert.Equal("ann@x.org", lstContacts[1][Array.IndexOf(arrHeader, "Email1Address")]);
            Assert.Equal("Acme, Inc.", lstContacts[1][Array.IndexOf(arrHeader, "CompanyNameOLM")]);

            // Groups.csv gets a header and one row per member, in archive order.
            Assert.Equal(new[] { "GROUP NAME|MEMBER NAME|MEMBER EMAIL ADDRESS", "Team|Ann Lee|ann@x.org", "Friends|Bob Kay|bob@x.org", "Friends|Carl|carl@x.org" },
                ReadCsv(Path.Combine(m_strDir, "Groups.csv")).Select(r => string.Join("|", r)));
        }

        [Fact]
        public void OlmToVCard_WritesACardForEachContactAndAFolderOfMemberCardsForEachGroup()
        {
            // Descriptor-style entries check that the archive is still read when each entry's data
            // is followed by a data descriptor.
            m_bDescriptors = true;
            ConvertOlm("OLMTOVCARD", WriteOlm(Contacts, BookContacts, Groups, BookGroups));

            string strAnn = File.ReadAllText(Path.Combine(m_strDir, "AnnLee.vcf"));
            Assert.Contains("N:Lee;Ann;;;", strAnn);
            Assert.Contains("EMAIL;TYPE=INTERNET:ann@x.org", strAnn);
            Assert.Contains("EMAIL;TYPE=INTERNET:bob@x.org", File.ReadAllText(Path.Combine(m_strDir, "BobJKay.vcf")));
            // Each group gets a folder under its own name, holding one card per member named after
            // the member's display name.
            Assert.Equal(new[] { "Ann Lee.vcf" }, Directory.GetFiles(Path.Combine(m_strDir, "Team")).Select(Path.GetFileName));
            Assert.Equal(new[] { "Bob Kay.vcf", "Carl.vcf" }, Directory.GetFiles(Path.Combine(m_strDir, "Friends")).Select(Path.GetFileName).OrderBy(s => s));
            Assert.Contains("EMAIL;TYPE=INTERNET:carl@x.org", File.ReadAllText(Path.Combine(m_strDir, "Friends", "Carl.vcf")));
        }

        [Fact]
        public void Trial_ConvertsOnlyTheFirstFifteenContacts()
        {
            // Twenty contacts go in; the assertion expects only the first fifteen, in order.
            string strContacts = "<contacts>" + string.Concat(Enumerable.Range(1, 20).Select(i => Contact("N" + i, "", "", i + "@x.org"))) + "</contacts>";
            ConvertOlm("OLMTOPST", WriteOlm(Contacts, strContacts));

            var lstNames = XDocument.Load(Path.Combine(m_strDir, "book.pst")).Descendants("item").Select(o => (string)o.Element("FullName"));
            Assert.Equal(Enumerable.Range(1, 15).Select(i => "N" + i), lstNames);
        }

        [Fact]
        public void LaterRunsIntoTheSameFolder_WriteTheNextFreeNumberedStore()
        {
            string strOlm = WriteOlm(Contacts, BookContacts);
            // The second run's store is expected as book(1).pst, with book.pst left as the first
            // run wrote it.
            ConvertOlm("OLMTOPST", strOlm);
            ConvertOlm("OLMTOPST", strOlm);

            Assert.Equal(Path.Combine(m_strDir, "book(1).pst"), MessageClass.strCreatedPSTPath);
            // Two items: the two contacts, since this archive has no groups entry.
            Assert.Equal(2, XDocument.Load(MessageClass.strCreatedPSTPath).Descendants("item").Count());

            // Filling book(2) to book(99) leaves book(100) as the next free name, and book(99)
            // must keep its text.
            for (int i = 2; i < 100; i++)
                File.WriteAllText(Path.Combine(m_strDir, "book(" + i + ").pst"), "kept");
            ConvertOlm("OLMTOPST", strOlm);
            Assert.Equal(Path.Combine(m_strDir, "book(100).pst"), MessageClass.strCreatedPSTPath);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(m_strDir, "book(99).pst")));
        }

        [Fact]
        public void ArchiveOpenElsewhereForReading_IsStillRead()
        {
            string strOlm = WriteOlm(Contacts, BookContacts);
            // Another reader holds the archive with read sharing; the conversion is still expected
            // to read it.
            using (new FileStream(strOlm, FileMode.Open, FileAccess.Read, FileShare.Read))
                ConvertOlm("OLMTOCSV", strOlm);
            // Three rows: the header and the two contacts.
            Assert.Equal(3, ReadCsv(Path.Combine(m_strDir, "book.csv")).Count);
        }

        [Fact]
        public void LockedOrCorruptArchive_FailsTheExport()
        {
            string strOlm = WriteOlm(Contacts, BookContacts);
            // An exclusive handle is expected to make the conversion fail with an IOException.
            using (new FileStream(strOlm, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.ThrowsAny<IOException>(() => ConvertOlm("OLMTOPST", strOlm));

            // A contacts entry cut off mid-element is expected to fail with an XmlException.
            Assert.ThrowsAny<System.Xml.XmlException>(() => ConvertOlm("OLMTOVCARD", WriteOlm(Contacts, "<contacts><contact>")));
        }

        [Fact]
        public void ArchiveWithoutContacts_ConvertsNothing()
        {
            // With no contacts entry, the test expects an empty store file and no CSV, even though
            // the CSV target was set.
            ConvertOlm("OLMTOCSV", WriteOlm(Groups, BookGroups));

            Assert.Empty(XDocument.Load(Path.Combine(m_strDir, "book.pst")).Root.Elements());
            Assert.Equal(new[] { "book.olm", "book.pst" }, Directory.GetFiles(m_strDir).Select(Path.GetFileName).OrderBy(s => s));
        }
    }
}
