/*
 * Saves and restores per-user UI layout blobs in the application database, keyed by the launching
 * user and an identifier. Saving gzips the bytes and prefixes them with the uncompressed length as
 * four BitConverter bytes. Loading reads that prefix to size its buffer and inflates the
 * remainder. Both methods catch every exception, try to write it to the Windows event log and
 * carry on, so a failed load yields null and a failed save is not reported to the caller.
 */
using CALRITRA.Compagnons.VALMETOR.Database;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Input;

namespace CALRITRA.Compagnons.VALMETOR.Models
{
    internal static class UIPersistence
    {
        public static byte[] LoadUIPersistenceData(string identifier)
        {
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                return null; // Force restart with default settings
            }
            ApplicationDb db = null;
            try
            {
                db = new ApplicationDb();
                var uiPersistence = db.UIPersistentData.FirstOrDefault(p => p.User == Global.UserApplicationLauncher && p.Identifier == identifier);
                // Fewer than four bytes cannot hold the length prefix, so such rows count as
                // absent.
                if (uiPersistence == null || uiPersistence.Data == null || uiPersistence.Data.Length < 4)
                {
                    return null;
                }
                // On a little-endian machine a 1000-byte layout is stored with the prefix E8 03 00
                // 00, which reads back as 1000.
                int dataLength = BitConverter.ToInt32(uiPersistence.Data, 0);
                // If the compressed data ends early, the unread tail stays zero and the
                // full-length array is still returned.
                var unzippedData = new byte[dataLength];
                using (var memoryStream = new MemoryStream(uiPersistence.Data, 4, uiPersistence.Data.Length - 4))
                {
                    // Position is relative to the slice, so zero is the first byte after the
                    // prefix.
                    memoryStream.Position = 0;
                    using (var decompressionStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                    {
                        // Read may return fewer bytes than asked, so it is called until the
                        // layout is complete or the stream ends.
                        int read = 0, count;
                        while (read < dataLength && (count = decompressionStream.Read(unzippedData, read, dataLength - read)) > 0)
                            read += count;
                    }
                }
                return unzippedData;
            }
            catch (Exception ex)
            {
                try
                {
                    // Writing to the event log can itself throw; the empty catch ignores that so
                    // the method still falls through to return null.
                    System.Diagnostics.EventLog.WriteEntry(Global.ApplicationName, ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return null;
        }

        public static void SaveUIPersistenceData(string identifier, byte[] data)
        {
            ApplicationDb db = null;
            try
            {
                byte[] compressedData;
                using (var memoryStream = new MemoryStream())
                {
                    // leaveOpen keeps the memory stream usable after the GZipStream is disposed,
                    // and that disposal flushes the last compressed block, so the length and copy
                    // below see the complete output.
                    using (var compressionStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
                    {
                        // A null array throws here and is only logged, leaving any stored row as
                        // it was.
                        compressionStream.Write(data, 0, data.Length);
                    }
                    compressedData = new byte[memoryStream.Length + 4];
                    // Layout: four length bytes, then the gzip data, so 200 compressed bytes give
                    // a 204-byte row.
                    Buffer.BlockCopy(BitConverter.GetBytes(data.Length), 0, compressedData, 0, 4);
                    Buffer.BlockCopy(memoryStream.ToArray(), 0, compressedData, 4, (int)memoryStream.Length);
                }
                db = new ApplicationDb();
                var uiPersistence = db.UIPersistentData.FirstOrDefault(p => p.User == Global.UserApplicationLauncher && p.Identifier == identifier);
                if (uiPersistence == null)
                {
                    // User is filled in by the constructor from the launching user, matching the
                    // key used in the lookup.
                    uiPersistence = new UIPersistentData { Identifier = identifier, Data = compressedData };
                    db.UIPersistentData.Add(uiPersistence);
                }
                else
                {
                    uiPersistence.Data = compressedData;
                }
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                try
                {
                    System.Diagnostics.EventLog.WriteEntry(Global.ApplicationName, ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Each row is identified by the composite key of User then Identifier, in the column order
    /// given.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("UIPersistentData")]
    internal class UIPersistentData
    {
        public UIPersistentData()
        {
            User = Global.UserApplicationLauncher;
        }

        [System.ComponentModel.DataAnnotations.MaxLength(1024)]
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 1)]
        public string User { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(1024)]
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 2)]
        public string Identifier { get; set; }

        /// <summary>
        /// A MaxLength without a size asks the provider for its largest binary column type.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength]
        public byte[] Data { get; set; }
    }
}
