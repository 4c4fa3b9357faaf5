using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Excel;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Files kept with a module's records: each file is a record of the file table (FileInfo: ID, MC = file
    /// name, OriginalFileName = the name it was added under) in the module's model, its content a copy in the server's data folder (Files/ID). Attachment rows point
    /// at the file record by FileID; the record is saved with the module, the content is stored when it is added.</summary>
    public class GEPSFileService : IGEPSFileService
    {
        /// <summary>Name of the file table.</summary>
        public const string FileTableName = "FileInfo";

        private readonly GSPModelProvider FModel;

        public GEPSFileService(GSPModelProvider AModel)
        {
            FModel = AModel;
        }

        /// <summary>The files of module AModuleID for user AUserID, kept in AModel.</summary>
        public GEPSFileService(int AModuleID, int AUserID, GSPModelProvider AModel) : this(AModel)
        {
        }

        /// <summary>The file table of the model (loaded from the server when the model lacks it).</summary>
        public IGSPTable FileTable
        {
            get
            {
                IGSPModel LModel = FModel.ModelIntf;
                return LModel.FindTable(FileTableName) ?? GEPSServiceAgent.LoadTable(LModel, FileTableName, null, null);
            }
        }

        /// <summary>Folder of the stored contents.</summary>
        public static string StoreFolder
        {
            get { return Path.Combine(GEPSServiceAgent.Server.DataFolder, "Files"); }
        }

        private static string StoreFileName(IGSPRecord AFileRecord)
        {
            return Path.Combine(StoreFolder, AFileRecord.ID.ToString());
        }

        /// <summary>Adds the file AFileName: a new file record (AFileRecord) and its content in the store.</summary>
        public bool AddFile(string AFileName, out IGSPRecord AFileRecord)
        {
            AFileRecord = null;
            if (!File.Exists(AFileName))
                return false;
            IGSPTable LTable = FileTable;
            AFileRecord = LTable.NewRecord();
            AFileRecord.SetAsString("MC", Path.GetFileName(AFileName));
            AFileRecord.SetAsString("OriginalFileName", Path.GetFileName(AFileName));
            Directory.CreateDirectory(StoreFolder);
            File.Copy(AFileName, StoreFileName(AFileRecord), true);
            LTable.Append(AFileRecord);
            return true;
        }

        /// <summary>Asks for a file (AFilter: dialog filter) and adds it.</summary>
        public bool NewFile(out IGSPRecord AFileRecord, string AFilter)
        {
            AFileRecord = null;
            using (OpenFileDialog LDialog = new OpenFileDialog { Filter = string.IsNullOrEmpty(AFilter) ? "所有文件(*.*)|*.*" : AFilter })
                return LDialog.ShowDialog() == DialogResult.OK && AddFile(LDialog.FileName, out AFileRecord);
        }

        /// <summary>Replaces the content of AFileRecord by the file AFileName.</summary>
        public bool ReplaceFile(IGSPRecord AFileRecord, string AFileName)
        {
            if (AFileRecord == null || !File.Exists(AFileName))
                return false;
            Directory.CreateDirectory(StoreFolder);
            File.Copy(AFileName, StoreFileName(AFileRecord), true);
            AFileRecord.SetAsString("MC", Path.GetFileName(AFileName));
            AFileRecord.SetAsString("OriginalFileName", Path.GetFileName(AFileName));
            return true;
        }

        /// <summary>Name of the local copy of AFileRecord (in the temp folder, under the file's own name).</summary>
        public string GetLocalFileName(IGSPRecord AFileRecord)
        {
            string LFolder = Path.Combine(Path.GetTempPath(), "GEPS", AFileRecord.ID.ToString());
            Directory.CreateDirectory(LFolder);
            string LName = AFileRecord.GetAsString("MC");
            return Path.Combine(LFolder, string.IsNullOrEmpty(LName) ? AFileRecord.ID.ToString() : LName);
        }

        /// <summary>Copies the content of AFileRecord to a local file and returns its name (null when there is none).</summary>
        public string LoadFile(IGSPRecord AFileRecord, bool AReadOnly = true)
        {
            if (AFileRecord == null || !File.Exists(StoreFileName(AFileRecord)))
                return null;
            string LName = GetLocalFileName(AFileRecord);
            if (File.Exists(LName))
                File.SetAttributes(LName, FileAttributes.Normal);
            File.Copy(StoreFileName(AFileRecord), LName, true);
            if (AReadOnly)
                File.SetAttributes(LName, FileAttributes.ReadOnly);
            return LName;
        }

        /// <summary>Deletes the file record (its content goes when the record is no longer saved).</summary>
        public void RemoveFile(IGSPRecord AFileRecord)
        {
            if (AFileRecord != null)
                AFileRecord.Delete();
        }

        /// <summary>Opens a read-only copy with the program the system has for it.</summary>
        public void ViewFile(IGSPRecord AFileRecord)
        {
            Open(LoadFile(AFileRecord, true), false);
        }

        /// <summary>Opens a copy for editing; when AWait, waits for the program and stores the edited content.</summary>
        public void EditFile(IGSPRecord AFileRecord, bool AWait = true)
        {
            string LName = LoadFile(AFileRecord, false);
            if (Open(LName, AWait) && AWait)
                ReplaceFile(AFileRecord, LName);
        }

        /// <summary>Asks for a place and saves a copy of the file there.</summary>
        public void SaveAsFile(IGSPRecord AFileRecord)
        {
            string LName = LoadFile(AFileRecord, false);
            if (LName == null)
                return;
            using (SaveFileDialog LDialog = new SaveFileDialog { FileName = Path.GetFileName(LName) })
                if (LDialog.ShowDialog() == DialogResult.OK)
                    File.Copy(LName, LDialog.FileName, true);
        }

        private static bool Open(string AFileName, bool AWait)
        {
            if (AFileName == null)
                return false;
            try
            {
                Process LProcess = Process.Start(new ProcessStartInfo(AFileName) { UseShellExecute = true });
                if (AWait && LProcess != null)
                    LProcess.WaitForExit();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Path.GetFileName(AFileName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
    }
}
