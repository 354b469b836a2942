/*
 * Defines in-memory records for ZIP local headers, central headers and file entries, the ZIP
 * signature constants, and ZipReader, which reads one archive with a Redemption RDOFolder as its
 * root. ReadZip sets ZipFile's root folder, folder path and output path, then calls Read. Each
 * StatusUpdate raised by the ZipFile is passed on to ZipReader's own subscribers.
 */
using System;
using Redemption;


namespace PrinoVex.Migration.Mac
{
    public class ZipLocalHeader
    {
        /// <summary>
        /// Signed short and int mirror the two- and four-byte header fields, so values above their
        /// signed range read as negative; a file name length of 40000 appears as -25536.
        /// </summary>
        public int Signature;
        public short Version;
        public short GenPurposeFlag;
        public short CompressionMethod;
        public short LastModFileTime;
        public short LastModFileDate;
        public int Crc;
        public int CompressedSize;
        public int UncompressedSize;
        public short FileNameLength;
        public short ExtraFieldLength;
        /// <summary>
        /// The start and end offsets are not part of the ZIP header layout.
        /// </summary>
        public long StartOffset;
        public long EndOffset;
    }
 
    public class ZipCentralHeader
    {
        public int Signature;
        public short VersionMade;
        public short VersionExtract;
        public short GenPurposeBitFlag;
        public short CompressionMethod;
        public short LastModFileTime;
        public short LastModFileDate;
        public int Crc;
        public int CompressedSize;
        public int UncompressedSize;
        public short FileNameLength;
        public short ExtraFieldLength;
        public short FileCommentLength;
        public short StartDiskNumber;
        public short InternalFileAttribute;
        public int ExternalFileAttribute;
        public int OffSetLocalHeader;
        public string FileName;
    }
 
    public class ZipReader
    {
        public delegate void OnStatusUpdate(StatusUpdate updateObj);
        public event OnStatusUpdate StatusUpdate;

        internal void ReadZip(string fileName, string folderPath, Redemption.RDOFolder rdoFolder, string sDestEMLPath)
        {
            ZipFile file = new ZipFile(fileName);
            // The handler is attached before Read, so updates raised while reading are passed on.
            file.StatusUpdate += file_StatusUpdate;
            file.RootFolder = rdoFolder;
            file.folderPath = folderPath;
            file.sPathToSave = sDestEMLPath;
            file.Read();
        }

        void file_StatusUpdate(StatusUpdate updateObj)
        {
            // With no subscribers the update is dropped.
            if (StatusUpdate != null)
            {
                StatusUpdate(updateObj);
            }
        }
    }

    public class ZipFileEntry
    {
        public string FileName;
        public float CompressRatio;
        public byte[] FileData;
        public ZipLocalHeader Header;
        public ZipCentralHeader CentralHeader;
        public Boolean FileTooLarge;
        public long FilePosition;
    }

    public class ZIP_CONSTANT
    {
        /// <summary>
        /// Four-byte signatures from the ZIP format, compared as little-endian ints: the local file
        /// header, the central directory entry, and the marker used for split archives and data
        /// descriptors.
        /// </summary>
        public const int ZIP_LOCAL_HEADER = 0x04034b50;
        public const int ZIP_CENTRAL_HEADER = 0x02014b50;
        public const UInt32 ZIP_SPLIT_HEADER = 0x08074b50;
    }
}
