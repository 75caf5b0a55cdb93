/*
 * Keeps a creation-time-ordered list of files found under a directory with the read position of
 * each, and persists those positions in a registry key so processing can resume across runs.
 * Setting Path binds the directory; UpdateFilesInfo then rescans it recursively with Mask, drops
 * files matched by FilterBySourceName or, with a registry key, last written before Begin, and
 * loads each remaining file's saved Position. SavePositions writes back changed positions, and the
 * Clear methods delete saved subkeys. Each file maps to a subkey named by its file name without
 * extension, so equal names in different subdirectories or with different extensions share one
 * subkey.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Solrovan.Parser
{
    public class FilesHistory
    {
        /// <summary>
        /// Optional; when null nothing is read from or written to the registry and every listed
        /// file starts at position 0.
        /// </summary>
        private Microsoft.Win32.RegistryKey RKeyRoot;
        /// <summary>
        /// Keyed by file creation time, made unique by UpdateFilesInfo, so iteration runs from the
        /// oldest to the newest created file.
        /// </summary>
        public SortedList<DateTime, FileInfoProcessing> ArrayFiles;
        private string pPath;
        private static string MASK_DEFAULT = "*.txt";
        private void Initialization(string source_name, Microsoft.Win32.RegistryKey regkey, DateTime begin, string path, string mask)
        {
            this.SourceName = source_name;
            this.FilterBySourceName = new System.Collections.Generic.List<string>();
            this.RKeyRoot = regkey;
            this.Begin = begin;
            // ArrayFiles must exist before Path is assigned below, because the Path setter clears
            // it.
            this.ArrayFiles = new System.Collections.Generic.SortedList<System.DateTime, FileInfoProcessing>();
            // An empty or non-existing path is ignored by the setter, leaving DirInfo null, so
            // UpdateFilesInfo returns false until a valid Path is set.
            this.Path = path;
            this.Mask = mask;
        }
        private DirectoryInfo DirInfo;
        public DateTime Begin;
        public string Mask;
        public List<string> FilterBySourceName;
        public InStatusJurnal StatusJurnalMethod;
        public string SourceName;

        // вычитывается из реестра сохранение файлов между сессиями приложения.
        private FileInfoProcessing GetFileInfoProcessingKey(FileInfo file)
        {
            FileInfoProcessing fileInfoProcessing = null;
            Microsoft.Win32.RegistryKey subKey = null;
            object value = null;
            int position;
            string filename = null;

            fileInfoProcessing = new FileInfoProcessing(file);
            filename = System.IO.Path.GetFileNameWithoutExtension(file.FullName);
            if (this.RKeyRoot != null)
            {
                // Opened read-only; when no subkey exists the position stays as the
                // FileInfoProcessing constructor set it.
                subKey = this.RKeyRoot.OpenSubKey(filename);
                if (subKey != null)
                {
                    value = subKey.GetValue("Position");
                    // The stored value must unbox as int, as a registry DWORD does; any other
                    // value kind throws InvalidCastException here.
                    if (value == null) position = 0; else position = (int)value;
                    fileInfoProcessing.Position = position;

                    subKey.Close();
                }
            }
            else
            {
                fileInfoProcessing.Position = 0;
            }

            return fileInfoProcessing;
        }

        // Является функцией вывода сообщения в jurnal.
        // Она отсоединяет приложение от функции вывода, не перелинковывая программу.
        private void AppendInJurnal(string infostr, System.Diagnostics.EventLogEntryType msg_type, bool fatal)
        {
            JurnalMessage message = null;

            // Without a callback, messages are dropped silently.
            if (this.StatusJurnalMethod == null) return;

            // Tagged with SourceName; msg_type and fatal are passed through unchanged.
            message = new JurnalMessage(infostr, this.SourceName, 0, msg_type, fatal);
            StatusJurnalMethod.Invoke(message);
        }

        public FilesHistory(string source_name, Microsoft.Win32.RegistryKey regkey, DateTime begin, string path, string mask)
        {
            this.Initialization(source_name, regkey, begin, path, mask);
        }

        public FilesHistory(string source_name, Microsoft.Win32.RegistryKey regkey, string path, string mask)
        {
            this.Initialization(source_name, regkey, DateTime.MinValue, path, mask);
        }

        public FilesHistory(string source_name, Microsoft.Win32.RegistryKey regkey, string path)
        {
            this.Initialization(source_name, regkey, DateTime.MinValue, path, FilesHistory.MASK_DEFAULT);
        }

        public FilesHistory(string source_name, Microsoft.Win32.RegistryKey regkey)
        {
            this.Initialization(source_name, regkey, DateTime.MinValue, string.Empty, FilesHistory.MASK_DEFAULT);
        }

        public FilesHistory(string source_name, string path)
        {
            this.Initialization(source_name, null, DateTime.MinValue, path, FilesHistory.MASK_DEFAULT);
        }

        public FilesHistory(string source_name)
        {
            this.Initialization(source_name, null, DateTime.MinValue, string.Empty, FilesHistory.MASK_DEFAULT);
        }

        public bool UpdateFilesInfo(DateTime begin)
        {
            bool result;

            // Begin is stored before the rescan, so this cutoff also holds for later parameterless
            // calls.
            this.Begin = begin;
            result = this.UpdateFilesInfo();

            return result;
        }

        public bool UpdateFilesInfo()
        {
            FileInfo[] allfiles = null;
            FileInfoProcessing fprocessing;
            string filename;
            DateTime timekey;
            bool flagskip;
            bool result;

            if (this.DirInfo == null)
                result = false;
            else
            {
                allfiles = this.DirInfo.GetFiles(this.Mask, System.IO.SearchOption.AllDirectories);
                // The list is rebuilt from scratch on every call and positions are reloaded from
                // the registry, so in-memory positions not yet written by SavePositions are lost.
                this.ArrayFiles.Clear();

                foreach (FileInfo fi in allfiles)
                {
                    filename = System.IO.Path.GetFileNameWithoutExtension(fi.FullName);
                    flagskip = false;
                    // Any file whose name without extension contains one of these strings
                    // (case-sensitive) is left out entirely, and its registry subkey is untouched.
                    foreach (string tmp in this.FilterBySourceName)
                    {
                        if (filename.IndexOf(tmp) != -1)
                        {
                            flagskip = true;
                            break;
                        }
                    }
                    if (flagskip) continue;

                    // Files last written before Begin are forgotten: their saved subkey is deleted
                    // and they are not listed. Without a registry key this cutoff is not applied
                    // and old files stay in the list; with the default Begin of DateTime.MinValue
                    // no file is older.
                    if (this.RKeyRoot != null && fi.LastWriteTime < this.Begin)
                    {
                        this.RKeyRoot.DeleteSubKey(filename, false);
                        continue;
                    }

                    fprocessing = this.GetFileInfoProcessingKey(fi);
                    if (fprocessing == null) continue;

                    // Creation times can collide, so the key is moved forward one tick (100 ns)
                    // until free; two files created at 10:00:00.0000000 get that time and
                    // 10:00:00.0000001, and both stay in creation order.
                    timekey = fi.CreationTime;
                    while (true)
                    {
                        if (!this.ArrayFiles.ContainsKey(timekey)) break;

                        TimeSpan ts = new TimeSpan(1L);
                        timekey = timekey.Add(ts);
                    }
                    this.ArrayFiles.Add(timekey, fprocessing);
                }
                result = true;
            }
            return result;
        }

        public void SavePositions(DateTime end)
        {
            Microsoft.Win32.RegistryKey subkey;
            FileInfoProcessing processinfo;
            System.Collections.Generic.IEnumerator<FileInfoProcessing> enums = null;
            processinfo = null;
            string filename = null;

            subkey = null;
            // Only entries with IsChange set are written. A subkey created here also gets
            // DateTime, the given end in the invariant culture; an existing subkey keeps its first
            // DateTime and only Position is updated.
            if (this.RKeyRoot == null) return;

            enums = this.ArrayFiles.Values.GetEnumerator();
            try
            {
                while (enums.MoveNext())
                {
                    processinfo = enums.Current;
                    if (!processinfo.IsChange) continue;

                    filename = System.IO.Path.GetFileNameWithoutExtension(processinfo.File.FullName);
                    subkey = this.RKeyRoot.OpenSubKey(filename, true);
                    if (subkey == null)
                    {
                        try
                        {
                            subkey = this.RKeyRoot.CreateSubKey(filename);
                            subkey.SetValue("DateTime", end.ToString(CultureInfo.InvariantCulture));
                        }
                        catch (Exception error)
                        {
                            // A failed create is reported to the journal as non-fatal, subkey
                            // stays null and that file's position is not saved; the loop goes on.
                            this.AppendInJurnal(error.ToString(), EventLogEntryType.Error, false);
                        }
                    }

                    if (subkey != null)
                    {
                        subkey.SetValue("Position", processinfo.Position);
                        subkey.Close();
                    }
                }
            }
            finally
            {
                // Disposing the enumerator in finally matches what a foreach loop would do.
                var asyncManagedEnumerator = enums;
                if (asyncManagedEnumerator != null)
                    asyncManagedEnumerator.Dispose();
            }
        }

        public bool ClearFilePositions(string filename)
        {
            // filename is used directly as the subkey name, so it must be given without extension,
            // as the other methods store it; true only when a subkey existed and was deleted.
            bool result;
            Microsoft.Win32.RegistryKey subkey = null;

            if (this.RKeyRoot == null) { result = false; }
            else
            {
                subkey = this.RKeyRoot.OpenSubKey(filename, true);
                if (subkey == null) { result = false; }
                else
                {
                    subkey.Close();
                    this.RKeyRoot.DeleteSubKey(filename, false);
                    result = true;
                }
            }

            return result;
        }

        public void ClearAllPositions()
        {
            int i;
            FileInfo[] allfiles;
            string filename;
            FileInfo fi;

            allfiles = null;
            fi = null;
            filename = null;

            // Deletes subkeys only for files now matching Mask under the directory, ignoring
            // FilterBySourceName and Begin; subkeys of files no longer on disk remain, and the
            // false argument makes a missing subkey no error.
            if (this.RKeyRoot == null || this.DirInfo == null) return;

            FileInfo[] tmp = this.DirInfo.GetFiles(this.Mask, System.IO.SearchOption.AllDirectories);
            allfiles = tmp;
            for (i = 0; i < allfiles.Length; i++)
            {
                fi = allfiles[i];
                filename = System.IO.Path.GetFileNameWithoutExtension(fi.FullName);
                this.RKeyRoot.DeleteSubKey(filename, false);
            }
        }

        public string Path
        {
            get
            {
                string result = this.pPath;
                return result;
            }
            set
            {
                // A new path is taken only if the directory exists; the list is then cleared and
                // must be refilled with UpdateFilesInfo. Assigning the current path again does
                // nothing.
                if (pPath != value)
                {
                    if (!Directory.Exists(value))
                        return;

                    this.pPath = value;
                    this.DirInfo = new DirectoryInfo(this.pPath);
                    this.ArrayFiles.Clear();
                }
            }
        }
    }
}
