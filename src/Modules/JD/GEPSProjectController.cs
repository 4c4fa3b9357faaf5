/*
 * Moves schedule data between GSP record tables and Microsoft Project files through Office COM
 * interop, and checks the Project release that wrote a file against the release installed on the
 * machine. The static helpers read the file's version and registry keys to decide whether opening
 * or editing may go ahead. An instance first copies the target file into a working copy, then
 * CreateProjectFile writes records into a new .mpp and stores each task's UniqueID back in its
 * record. SyncProjectToGSP reads the working copy's tasks and matches them to records by that
 * UniqueID, creating, updating or queuing records for deletion. RefreshView must be called before
 * syncing, and _app is created per operation and set to null afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using Braletor.GEPS.Business.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Msp = Microsoft.Office.Interop.MSProject;
using System.Collections;
using Braletor.Common;
using System.Collections.Generic;

namespace Braletor.GEPS.Business.Modules.JD
{
	/// <summary>施工项目管理Project文件处理控制器
	/// 新的施工计划，可以启动
	/// </summary>
	public class GEPSProjectController : IDisposable
	{

		/// <summary>
		/// Passed as the sender of the log event after a file is created; SyncProjectToGSP also
		/// reads the organisation ID from its context.
		/// </summary>
		IGEPSModule _module;
		/// <summary>
		/// Set only by RefreshView; SyncProjectToGSP reads its table schema and records, so it must
		/// be assigned first.
		/// </summary>
		IGSPView _view;
		/// <summary>
		/// Target .mpp path that CreateProjectFile deletes and rewrites.
		/// </summary>
		string _fileName;
		/// <summary>
		/// Working copy made by the constructor; SyncProjectToGSP reads tasks from this path, not
		/// from _fileName.
		/// </summary>
		string _editFileName;
		/// <summary>
		/// Project COM application, created by CreateApplicationClass and set back to null at the
		/// end of each operation.
		/// </summary>
		Msp.ApplicationClass _app;
		GSPUserControl _frame;
		FileSystemWatcher _fsw;
		/// <summary>
		/// Set by the watcher on a write to the watched file, read and reset when the Project
		/// window closes.
		/// </summary>
		bool _changed;
		/// <summary>
		/// Master row whose ID fills the detail foreign key on records created during sync; may be
		/// null.
		/// </summary>
		IGSPRecord _masterRecord;

        /// <summary>
        /// These lists run in parallel by index, so index 0, 1 and 2 each describe one release;
        /// CheckMPPInstallation treats a higher index as a newer release.
        /// </summary>
        private static List<string> VersionName = new List<string>(new string[] { "90", "12", "14" });
        /// <summary>
        /// The registry flags are read once, when the type is initialised, so a Project installed
        /// later in the process lifetime is not seen here.
        /// </summary>
        private static List<bool> VersionInstallation = new List<bool>(new bool[] { Project11IsInstalled, Project12IsInstalled, Project14IsInstalled });
        private static List<string> VersionInstallationPath = new List<string>() { Project11InstallPath, Project12InstallPath, Project14InstallPath };
        private static List<string> ProductName = new List<string>(new string[] { "Project 2003", "Project 2007", "Project 2010" });

		// 日志记录
		public EventHandler OnLogCommand { set; get; }

		// 同步数据后刷新页面
		public EditCompletedEventHandler OnEditCompleted { set; get; }

        #region 计划文件版本处理方法

		/// <summary>
		/// 得到Project文件的版本号
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
        public static string GetProjectFileVer(string file)
        {
            // A known file version maps to the product name at the same index, for example "12"
            // gives index 1 and "Project 2007"; empty or unknown versions give null.
            string fileVer = ProjectVersionReader.GetVersion(file);
            if (fileVer != string.Empty && VersionName.IndexOf(fileVer) >= 0)
            {
                return ProductName[VersionName.IndexOf(fileVer)];
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// 检查当前打开文件的方式是否于文件创建版本兼容
		/// </summary>
		/// <param name="file"></param>
		/// <param name="opKind"></param>
		/// <returns></returns>
        public static bool CheckMPPInstallation(string file, OperatorType opKind, out string log)
        {
            // The out value is assigned first so that every return path, including the early
            // rejections, leaves it defined.
            log = string.Empty;
            string fileVer = ProjectVersionReader.GetVersion(file);
            if (string.Empty != fileVer)
            {
                if (VersionName.IndexOf(fileVer) < 0)
                {
                    MsgBox.ErrorDlg(string.Format("不支持的Project文件版本，请使用[{0}]编制的文件", string.Join(",", ProductName.ToArray())), null);
                    return false;
                }
                int fileIndex = VersionName.IndexOf(fileVer);
                // CurrentProjectVer can be null or outside the list, which gives -1 here and
                // triggers the fallback below.
                int currentIndex = VersionName.IndexOf(CurrentProjectVer);
                if (currentIndex == -1)
                {
                    // The scan runs from the newest release down, so with both the 2003 and 2010
                    // flags set it picks index 2.
                    for (int i = VersionInstallation.Count - 1; i > -1; i--)
                    {
                        if (VersionInstallation[i])
                        {
                            currentIndex = i;
                            break;
                        }
                    }
                }
                // The file was written by a newer release than the one that will open it.
                if (fileIndex > currentIndex)
                {
                    // 文件的版本高
                    if (currentIndex == 0 && fileIndex == 2)
                    {
                        log = string.Format("文件版本为 {0} 高于当前应用程序版本 {1}, 请安装 {0} 或者使用 {1} 文件", ProductName[fileIndex], ProductName[currentIndex]);
                        MsgBox.ErrorDlg(log, null);
                        return false;
                    }
                    else
                    {
                        // A -1 from the fallback, with nothing installed, ends here with false.
                        if (currentIndex < 0)
                            return false;
                        log = string.Format("文件版本为 {0} 高于当前应用程序版本 {1}", ProductName[fileIndex], ProductName[currentIndex]);
                        // CompatibleVersionInstalled returns false for a currentIndex outside 0
                        // and 1.
                        return CompatibleVersionInstalled(fileIndex, currentIndex);
                    }
                }
                else if (fileIndex < currentIndex)
                {
                    // 当前版本高，高版本编辑了低版本文件
                    log = string.Format("当前应用程序为 {0} 高于文件版本 {1}，编辑后将无法再使用 {1} 打开文件", ProductName[currentIndex], ProductName[fileIndex]);
                    // Only editing needs confirmation, because saving from the newer release would
                    // change the file's format; other operations go ahead.
                    if (opKind == OperatorType.Edit)
                    {
                        bool result = MsgBox.ConfirmDlgYesNo(log + "，你确定要继续编辑吗？") == DialogResult.Yes;
                        // The log is rewritten after the dialog whatever the answer, so the caller
                        // gets the edit entry even when the user said no.
                        log = string.Format("用 {0} 高版本的应用程序编辑了 {1} 低版本", ProductName[currentIndex], ProductName[fileIndex]);
                        return result;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // 版本匹配
                    log = string.Format("用 {0} 编辑", ProductName[fileIndex]);
                    // Same release: the file opens without any prompt.
                    return true;
                }

            }
            else
            {
                // An unreadable version leaves the decision to the user rather than refusing.
                log = "无法获取当前文件版本";
                // 无法读取文件版本信息，要求用户判断是否尝试打开
                return (MsgBox.ConfirmDlgYesNo(log + "，是否仍然尝试打开？") == DialogResult.Yes);
            }
        }

		/// <summary>
		/// 调用Project打开文件显示项目进度图
		/// </summary>
		/// <param name="file"></param>

		public static void ViewProjectFile(string file)
		{
			// Process.Start with a document path opens it in whatever application the shell
			// associates with it, outside the _app interop instance.
			System.Diagnostics.Process.Start(file);
		}

        /// <summary>
        /// Only application indices 0 and 1 show the compatibility dialog, and its result decides
        /// whether opening continues; any other index gives false.
        /// </summary>
        private static bool CompatibleVersionInstalled(int fileVer, int currentVer)
        {
            if (currentVer == 0)
            {
                return GEPSProjectCompatibleDialog.Execute(0);
            }
            else if (currentVer == 1)
            {
                return GEPSProjectCompatibleDialog.Execute(1);
            }
            return false;
        }

		/// <summary>
		/// 查找高版本的是否安装
		/// </summary>
		/// <param name="fileVer"></param>
		/// <returns></returns>
        private static int SameOrHigherVersionInstalled(string fileVer)
        {
            // Returns the distance from the file's index to the first installed release at or
            // above it; for example, file "12" (index 1) with only 2010 installed gives 1, and no
            // such release gives -1.
            int startIndex = VersionName.IndexOf(fileVer);
            if (startIndex >= 0)
            {
                for (int i = startIndex; i < VersionInstallation.Count; i++)
                {
                    if (VersionInstallation[i])
                    {
                        return i - startIndex;
                    }
                }
            }
            return -1;
        }

        #endregion 计划文件版本处理方法

		/// <summary>构造项目Project文件处理控制器</summary>
		/// <param name="module"></param>
		/// <param name="fileName"></param>
		/// <param name="ysFileName"></param>
		/// <param name="masterRecord"></param>
		/// <param name="frame"></param>
		private string _ysfile = string.Empty;
		/// <summary>
		/// The working copy goes into a "Project" subfolder beside the file; for example, a file
		/// dir\plan.mpp is copied to dir\Project\plan.mpp, overwriting any earlier copy.
		/// </summary>
		public GEPSProjectController(IGEPSModule module, string fileName, string ysFileName, IGSPRecord masterRecord, GSPUserControl frame = null)
		{
			_module = module;
			_fileName = fileName;
			_ysfile = ysFileName;
			_masterRecord = masterRecord;

			// 创建用于编辑的临时目录

			string direct = Path.GetDirectoryName(_fileName) + "\\Project";
			if (!Directory.Exists(direct))
				Directory.CreateDirectory(direct);
			_editFileName = direct + "\\" + Path.GetFileName(_fileName);
			// An IOException from the copy, such as when the source is held open, falls back to a
			// copy in the temp folder, which then becomes the working copy.
			try
			{
				File.Copy(_fileName, _editFileName, true);
			}
			catch (IOException)
			{
				// 可能已经vsd文件已经被打开，只读copy
				_editFileName = GetEditTempProjFile(_fileName);
			}
			// Progress dialogs are on by default; callers switch them off through the property.
			ShowProgress = true;
			_frame = frame;

		}

        private static bool Project11IsInstalled
        {
            get
            {
                // Installation is judged only by whether the registry key can be opened.
                return Win32.RegOpenKeyEx(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\Office\\11.0\\MS Project");
            }
        }
        private static bool Project12IsInstalled
        {
            get
            {
                // Either key name counts as installed.
                return Win32.RegOpenKeyEx(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\Office\\12.0\\Project\\InstallRoot")
                || Win32.RegOpenKeyEx(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\Office\\12.0\\MS Project\\InstallRoot");
            }
        }
        private static bool Project14IsInstalled
        {
            get
            {
                return Win32.RegOpenKeyEx(Win32.HKEY_LOCAL_MACHINE, @"Software\Microsoft\Office\14.0\Project\InstallRoot");
            }
        }

        private static string Project11InstallPath
        {
            get
            {
                // The Project-specific InstallRoot path is tried first, then the common Office
                // InstallRoot.
                return
                    Win32.ReadRegKey(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\Office\\11.0\\MS Project\\InstallRoot", "Path") ??
                    Win32.ReadRegKey(Win32.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Office\\11.0\\Common\\InstallRoot", "Path");
            }
        }
        private static string Project12InstallPath
        {
            get
            {
                return
                    Win32.ReadRegKey(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\Office\\12.0\\Project\\InstallRoot", "Path") ??
                    Win32.ReadRegKey(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\Office\\12.0\\MS Project\\InstallRoot", "Path");
            }
        }
        private static string Project14InstallPath
        {
            get
            {
                return Win32.ReadRegKey(Win32.HKEY_LOCAL_MACHINE, "Software\\Microsoft\\Office\\14.0\\Project\\InstallRoot", "Path");
            }
        }

        private static String CurrentProjectVer
        {
            get
            {
                // Reads the class registered for MSProject.MPP, then that class's InprocServer32
                // path, and takes the folder number after the last "office"; for example
                // "...\microsoft office\office12\winproj.exe" gives "12\winproj.exe" after the cut
                // and then "12".
                string MSProjectCLSID = Win32.ReadRegKey(Win32.HKEY_CLASSES_ROOT, @"MSProject.MPP\CLSID", string.Empty);
                if (!string.IsNullOrEmpty(MSProjectCLSID))
                {
                    string projectCLSIDPath = Win32.ReadRegKey(Win32.HKEY_CLASSES_ROOT, @"CLSID\" + MSProjectCLSID + "\\InprocServer32", string.Empty);
                    // Any failure, including a missing InprocServer32 value that leaves the path
                    // null, is swallowed and ends with null.
                    try
                    {
                        int index = projectCLSIDPath.ToLower().LastIndexOf("Office".ToLower());
                        if (index != -1)
                        {
                            projectCLSIDPath = projectCLSIDPath.Substring(index + 6);
                            index = projectCLSIDPath.IndexOf("\\");
                            if (index != -1)
                            {
                                string currentVerPath = projectCLSIDPath.Substring(0, index);
                                if (currentVerPath == "11")
                                    return "90"; // Project 2003 对应的文件版本号为 90
                                else
                                    return currentVerPath;
                            }
                        }
                    }
                    catch { }
                }
                return null;
            }
        }

		/// <summary>
		/// 是否微软公司产品 Project 的注册表键值存在。
		/// </summary>
		/// <returns></returns>
		public static bool ProjectIsInstalled
		{
            get
            {
                // Reading this property shows an error dialog when no supported release is found,
                // so it is not a silent check.
                if (Project11IsInstalled || Project12IsInstalled || Project14IsInstalled)
                {
                    return true;
                }
                else
                {
                    MsgBox.ErrorDlg(string.Format("本机没有安装Project或者版本不受支持，请安装系统支持的版本：[{0}]", string.Join(",", ProductName.ToArray())), null);
                    return false;
                }
            }
        }

		/// <summary>
		/// 创建Project应用程序
		/// </summary>
		private void CreateApplicationClass()
		{
			// The previous reference is dropped without calling Quit.
			if (_app != null)
			{
				_app = null;
			}
			// Up to 30 attempts, 100 ms apart, are made to start Project; the exception from the
			// 30th failure is rethrown to the caller.
			for (int i = 0; i < 30; i++)
			{
				try
				{
					_app = new Microsoft.Office.Interop.MSProject.ApplicationClass();
					break;
				}
				catch
				{
					try
					{
						_app.FileCloseAll(Microsoft.Office.Interop.MSProject.PjSaveType.pjDoNotSave);
					}
					catch { }
					if (i == 29)
						throw;
					System.Threading.Thread.Sleep(100);
				}
			}
		}

		/// <summary>
		/// 获取任务时间,未知的时间返回0
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		private double GetTaskDateTime(object obj)
		{
			// The string "NA" becomes 0, which SyncProjectToGSP later treats as an empty date
			// field.
			if (obj.ToString() == "NA") return 0;
			// Converts to an OLE Automation day count, the same double form the GSP date fields
			// store through AsFloat.
			return ((DateTime)obj).ToOADate();
		}

        /// <summary>
        /// <para>得到GSP 时间域的DateTime, </para> <para>1. 先隐式转化为int32, 如果失败再进行中文日期的转换
        /// <para>2. 如果要抛出异常， 应该预防值为 null 的情况</para>
        /// </summary>
        private DateTime GetFieldDateTime(object value)
        {
            try
            {
                // Numeric values are taken as OLE Automation dates, where the whole part counts
                // days and a fraction of .5 is noon.
                double oADate = Convert.ToDouble(value);
                return DateTime.FromOADate(oADate);
            }
            catch
            {
                // Any value that fails the numeric conversion is parsed as Chinese date text
                // instead.
                return GrandStrUtils.ChsStrToDateTime((value.ToString()));
            }
        }

		private string GetEditTempProjFile(string file)
		{
			string vsdFileName = Path.GetFileName(file);
			string tempFile = Path.GetTempFileName();
			string direct = Path.GetDirectoryName(tempFile + "\\");
			int i = 0;
			string tempDirect;
			// 目录不存在的话可能是超过了同一秒的处理数量
			do
			{
				// The counter keeps rising until the candidate path names no existing file, so an
				// earlier copy is never overwritten.
				tempDirect = direct + "PorjTemp" + (i++).ToString();
			}
			while (File.Exists(tempDirect + vsdFileName));
			if (!Directory.Exists(tempDirect))
				Directory.CreateDirectory(tempDirect);
			File.Copy(file, tempDirect + vsdFileName, true);
			return tempDirect + vsdFileName;
		}

		/// <summary>
		/// 获得一个临时文件名
		/// </summary>
		/// <returns></returns>
		public static string GetTempProjFile()
		{
			string result;
			do
			{
				// The loop repeats until the name with the .mpp suffix does not already exist.
				result = Path.GetTempFileName() + ".mpp";
			}
			while (File.Exists(result));
			return result;
		}

		/// <summary>
		/// 刷新视图
		/// </summary>
		/// <param name="view"></param>
		public void RefreshView(IGSPView view)
		{
			// Must run before SyncProjectToGSP, which reads this view's table and records.
			_view = view;
		}
		/// <summary>
		/// 根据GSP的任务记录列表创建project项目
		/// 创建Project文件
		/// </summary>
		/// <param name="dsBillDetail"></param>
		public void CreateProjectFile(GEPSDataSource dsBillDetail)
		{
			// With no rows, the method returns at once: the existing file stays and no log event
			// is raised.
			if (dsBillDetail.RowNodes.Count == 0) return;

			// The file is deleted first, and the check after deletion turns a silent failure, such
			// as a locked file, into an exception.
			if (File.Exists(_fileName))
			{
				File.Delete(_fileName);
				if (File.Exists(_fileName))
					throw new Exception(string.Format("文件{0}覆盖失败", _fileName));
			}

			// GSP字段
			IGSPFieldSchemas schemas = dsBillDetail.RowNodes[0].RecordIntf.Table.TableSchema.FieldSchemas;
			// Field indices come from the first row's schema, so every row is expected to belong
			// to the same table.
			int iMC = schemas.IndexOf("MC");
			int iDGH = schemas.IndexOf("DGH");
			int iXSWBS = schemas.IndexOf("XSWBS");
			int iJHKS = schemas.IndexOf("JHKS");
			int iJHJS = schemas.IndexOf("JHJS");
			int iSJKS = schemas.IndexOf("SJKS");
			int iSJJS = schemas.IndexOf("SJJS");
			int iJZKS = schemas.IndexOf("JZKS");
			int iJZJS = schemas.IndexOf("JZJS");

			int iBSH = schemas.IndexOf("BSH");    // Bu3BraletorFlag 字段取值为1
			int iRWID = schemas.IndexOf("RWID");
			int iRWPID = schemas.IndexOf("RWPID");

			int iGJLJ = schemas.IndexOf("GJLJ");
			int iProjectUniqueID = schemas.IndexOf("ProjectUniqueID");

			// 新建Project文件
			CreateApplicationClass();
			_app.FileNew(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			Msp.Project prj = _app.ActiveProject;
			if (ShowProgress)
				GEPSOfficeDialog.ProgressForm("正在同步写入Project文件，请稍候...", "正在同步写入Project文件", dsBillDetail.RowNodes.Count, false);
			try
			{
				// 起点RWID
				Dictionary<int, int> RowID = new Dictionary<int, int>();
				// 序号
				int seq = 1;

				// 遍历清单
				for (int i = 0; i < dsBillDetail.RowNodes.Count; i++)
				{
					IGSPRecord rec = dsBillDetail.RowNodes[i].RecordIntf;
					Msp.Task task = prj.Tasks.Add();

					// 给Task的各属性赋值
					task.Name = rec.GetValueOf(iMC).ToString();

					int outlineLevel = 1;
					if (!rec.GetIsNullOf(iRWPID))
					{
						// 父任务ID
						int parentID = Convert.ToInt32(rec.GetValueOf(iRWPID));
						// A parent ID of 0 marks a top-level task; for example RWID 10 at level 1,
						// a child with RWPID 10 at level 2, and its child at level 3.
						if (parentID != 0)
						{
							// 父任务层次加1
							outlineLevel = RowID[parentID] + 1;
						}
					}
					// 本记录的任务层次
					task.OutlineLevel = (short)outlineLevel;
					// 保存本记录ID和任务层次
					RowID.Add(Convert.ToInt32(rec.GetValueOf(iRWID)), outlineLevel);

					task.WBS = rec.GetValueOf(iDGH).ToString();
					// Marks the duration as firm so Project does not show it as estimated.
					task.Estimated = false;
					// Each date is written only when its field is non-null, leaving Project's own
					// value for empty fields.
					if (!rec.GetIsNullOf(iJHKS))
						task.Start = GetFieldDateTime(rec.GetValueOf(iJHKS));
					if (!rec.GetIsNullOf(iJHJS))
						task.Finish = GetFieldDateTime(rec.GetValueOf(iJHJS));
					if (!rec.GetIsNullOf(iSJKS))
						task.ActualStart = GetFieldDateTime(rec.GetValueOf(iSJKS));
					if (!rec.GetIsNullOf(iSJJS))
						task.ActualFinish = GetFieldDateTime(rec.GetValueOf(iSJJS));
					if (!rec.GetIsNullOf(iJZKS))
						task.BaselineStart = GetFieldDateTime(rec.GetValueOf(iJZKS));
					if (!rec.GetIsNullOf(iJZJS))
						task.BaselineFinish = GetFieldDateTime(rec.GetValueOf(iJZJS));

					// 记录下project refer
					rec.GetFields(iProjectUniqueID).AsInteger = task.UniqueID;
					GEPSOfficeDialog.SetStep(seq++);
				}
				// 保存Project文件
				_app.FileSaveAs(_fileName, Microsoft.Office.Interop.MSProject.PjFileFormat.pjMPP, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			}
			finally
			{
				// Project is quit even when writing fails; the normal path has already saved with
				// FileSaveAs.
				_app.Quit(Microsoft.Office.Interop.MSProject.PjSaveType.pjPromptSave);
				if (ShowProgress)
					GEPSOfficeDialog.ClearInstance();
			}
			// The log event fires only after a successful write, since an exception skips it.
			if (OnLogCommand != null) OnLogCommand(_module, EventArgs.Empty);
		}

		/// <summary>
		/// 根据Project创建记录
		/// </summary>
		/// <param name="project"></param>
		public string SyncProjectToGSP(Msp.Project project, List<IGSPRecord> delRecordList, out bool needRefresh)
		{
			// Stays false unless an exception occurs inside the main sync block.
			needRefresh = false;
			// With no working copy, nothing is synced and null is returned.
			if (!System.IO.File.Exists(_editFileName)) return null;

			string fi = _editFileName;
            try
            {
                // The edited working copy overwrites the file named at construction before the
                // tasks are read; a copy failure is rethrown as a general exception.
                System.IO.File.Copy(_editFileName, _ysfile, true);
            }
            catch (IOException)
            {
                throw new Exception(string.Format("文件{0}同步失败", _editFileName));
            }

			// GSP字段
			IGSPFieldSchemas schemas = _view.Table.TableSchema.FieldSchemas;
			int iMC = schemas.IndexOf("MC");
			int iDGH = schemas.IndexOf("DGH");
			int iXSWBS = schemas.IndexOf("XSWBS");
			int iJHKS = schemas.IndexOf("JHKS");
			int iJHJS = schemas.IndexOf("JHJS");
			int iSJKS = schemas.IndexOf("SJKS");
			int iSJJS = schemas.IndexOf("SJJS");
			int iJZKS = schemas.IndexOf("JZKS");
			int iJZJS = schemas.IndexOf("JZJS");
			int _SeqNo = schemas.IndexOf("_SeqNo");

			int iBSH = schemas.IndexOf("BSH");    // Bu3BraletorFlag 字段取值为1
			// The parent column here is PID, not the RWPID used when writing the file.
			int iRWPID = schemas.IndexOf("PID");
			int iProjectUniqueID = schemas.IndexOf("ProjectUniqueID");
			int iBZJGID = schemas.IndexOf("BZJGID");

			int iGJLJ = schemas.IndexOf("GJLJ");

			// A value of -1 means no detail foreign key applies, so new records get none.
			int detailFKIndex = -1;
			int detailFKValue = -1;

			// 查找直接明细表 ForeignKey 值
			if (_masterRecord != null)
			{
				// Looks for the detail foreign key whose table matches the view's table by name,
				// ignoring case; its value is the master record's ID.
				var detailList = _masterRecord.Table.TableSchema.DirectDetailTableForeignKeys;
				for (int i = 0; i < detailList.Count; i++)
				{
					if (GrandStrUtils.SameText(detailList[i].TableSchema.Name, _view.Table.Name, true))
					{
						detailFKIndex = _view.Table.TableSchema.FieldSchemas.IndexOf(detailList[i].FieldName);
						detailFKValue = _masterRecord.ID;
						break;
					}
				}
			}

			// 创建应用程序，并打开项目管理文件对象
			Msp.Project prjTask;
			// A caller-supplied project is used as is; otherwise the working copy is opened
			// read-only without the resource pool.
			if (project == null)
			{
				CreateApplicationClass();
				_app.FileOpen(fi, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.MSProject.PjPoolOpen.pjDoNotOpenPool, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
				prjTask = _app.ActiveProject;
			}
			else
				prjTask = project;

			// 本地记录缓存
			System.Collections.Generic.Dictionary<int, IGSPRecord> LocalDict = new System.Collections.Generic.Dictionary<int, IGSPRecord>();
			// Records without a UniqueID (null or 0) cannot match any task, so they are queued for
			// deletion; a UniqueID seen twice is reported through GEPSError.
			for (int i = 0; i < _view.RecordCount; i++)
			{
				IGSPRecord record = _view.GetRecords(i);
				if (!delRecordList.Contains(record))
				{
					if (record.GetIsNull("ProjectUniqueID") || record.GetFields(iProjectUniqueID).AsInteger == 0)
						delRecordList.Add(record);
					else
					{
						if (LocalDict.ContainsKey(record.GetFields(iProjectUniqueID).AsInteger))
							GEPSException.GEPSError("两个以上用户同时操作此项目数据导致数据紊乱！");
						else
							LocalDict.Add(record.GetFields(iProjectUniqueID).AsInteger, record);
					}
				}
			}

			// Collects every record matched or created in this pass; any record left out of it has
			// no task in the file.
			System.Collections.Generic.List<IGSPRecord> tempList = new System.Collections.Generic.List<IGSPRecord>();
			int rowNum = 0;

			int orgID = _module.ModuleContext.OrgID;
			IGSPModel model = _view.Table.Model;
			if (ShowProgress)
				GEPSOfficeDialog.ProgressForm("正在同步数据，请稍候...", "正在同步数据", prjTask.Tasks.Count, false);
			try
			{
				// Observers and events stay suspended during the bulk changes and are resumed in
				// reverse order in the finally block.
				model.BeginLockObservers();
				model.BeginPauseEvents();
				try
				{
					ICollection<IGSPRecord> tempRecordList = _view.CreateRecordList("False", null);
					foreach (Msp.Task task in prjTask.Tasks)
					{
						rowNum++;
						// The check runs before a task is added, so once 500 new records are
						// pending, the next task flushes them to the table in one Append.
						if (tempRecordList.Count % 500 == 0 && tempRecordList.Count != 0)
						{
							// 新增的记录太多，会导致内存溢出
							_view.Table.Append(tempRecordList);
							tempRecordList.Clear();
						}
						// Blank entries in the task list come back null; they are skipped but
						// still count in rowNum for progress.
						if (task != null)
						{
							// Each COM property is read once into a plain object, turning "NA"
							// dates into 0 and a missing outline parent into -1.
							JDTask jdTask = new JDTask
							{
								ID = task.ID,
								WBS = task.WBS,
								Name = task.Name,
								UniqueID = task.UniqueID,
								ActualFinish = GetTaskDateTime(task.ActualFinish),
								ActualStart = GetTaskDateTime(task.ActualStart),
								BaselineFinish = GetTaskDateTime(task.BaselineFinish),
								BaselineStart = GetTaskDateTime(task.BaselineStart),
								Critical = (bool)task.Critical,
								Finish = GetTaskDateTime(task.Finish),
								Start = GetTaskDateTime(task.Start),
								OutlineParent = task.OutlineParent == null ? -1 : task.OutlineParent.UniqueID,
							};

							//以UniqueID为唯一标识查找记录
							IGSPRecord rec;
							// A UniqueID not in the cache gives a new record, and it is added to
							// the cache at once so later child tasks can find it as their parent.
							if (!LocalDict.TryGetValue(jdTask.UniqueID, out rec))
							{
								rec = _view.NewRecord();
								rec.GetFields(iProjectUniqueID).AsInteger = jdTask.UniqueID;
								rec.GetFields(iBZJGID).AsInteger = orgID;
								if (detailFKIndex != -1)
									rec.GetFields(detailFKIndex).AsInteger = detailFKValue;
								tempRecordList.Add(rec);
								LocalDict.Add(jdTask.UniqueID, rec);
							}
							//需要每次都做的赋值
							tempList.Add(rec);
							// A parent UniqueID below 1 leaves PID empty; any other parent must
							// already be in the cache, so it has to come before its children in
							// task order.
							if (jdTask.OutlineParent < 1)
								rec.GetFields(iRWPID).IsNull = true;
							else
								rec.GetFields(iRWPID).AsInteger = LocalDict[jdTask.OutlineParent].ID;

							rec.GetFields(iMC).AsString = jdTask.Name;
							rec.GetFields(iDGH).AsString = jdTask.WBS;
							rec.GetFields(iXSWBS).AsString = jdTask.WBS;
							// The task's row ID fills both BSH and the sequence number, so records
							// follow Project's row order.
							rec.GetFields(iBSH).AsInteger = jdTask.ID;
							rec.GetFields(_SeqNo).AsInteger = jdTask.ID;
							rec.GetFields(iJHKS).AsFloat = jdTask.Start;
							rec.GetFields(iJHJS).AsFloat = jdTask.Finish;
							rec.GetFields(iGJLJ).AsBoolean = jdTask.Critical;

							// A date of 0 means Project had none, so the field is cleared rather
							// than set to day zero.
							if (jdTask.ActualStart == 0)
								rec.GetFields(iSJKS).IsNull = true;
							else
								rec.GetFields(iSJKS).AsFloat = jdTask.ActualStart;

							if (jdTask.ActualFinish == 0)
								rec.GetFields(iSJJS).IsNull = true;
							else
								rec.GetFields(iSJJS).AsFloat = jdTask.ActualFinish;

							if (jdTask.BaselineStart == 0)
								rec.GetFields(iJZKS).IsNull = true;
							else
								rec.GetFields(iJZKS).AsFloat = jdTask.BaselineStart;

							if (jdTask.BaselineFinish == 0)
								rec.GetFields(iJZJS).IsNull = true;
							else
								rec.GetFields(iJZJS).AsFloat = jdTask.BaselineFinish;
							GEPSOfficeDialog.SetStep(rowNum);
						}
					}
					// Appends whatever remains below the 500-record batch size.
					_view.Table.Append(tempRecordList);
					tempRecordList = null;
					// Closed without saving, since the working copy is only read here.
					_app.FileCloseAll(Msp.PjSaveType.pjDoNotSave);
					_app = null;
					//将Project文件中不存在的任务删除掉
					for (int i = 0; i < _view.RecordCount; i++)
					{
						var rec = _view.GetRecords(i);
						if (!tempList.Contains(rec))
						{
							rec.GetFields(iRWPID).IsNull = true;
							rec.GetFields(iProjectUniqueID).IsNull = true;
							if (!delRecordList.Contains(rec))
								delRecordList.Add(rec);
						}
					}
				}
				finally
				{
					// The progress dialog is closed, Project is closed and model events resume,
					// even when the sync throws.
					if (ShowProgress)
						GEPSOfficeDialog.ClearInstance();
					if (_app != null)
						_app.FileCloseAll(Msp.PjSaveType.pjDoNotSave);
					_app = null;
					model.EndPauseEvents();
					model.EndLockObservers();
				}

				// On success the log fires, and OnEditCompleted receives the deletion list as its
				// argument.
				if (OnLogCommand != null) OnLogCommand(this, EventArgs.Empty);
				if (OnEditCompleted != null) OnEditCompleted(this, delRecordList);
			}
			catch (Exception)
			{
				// Tells the caller that records may already have been partly changed before the
				// failure.
				needRefresh = true;
				throw;
			}
			// Returns the working-copy path that was read.
			return fi;
		}

		/// <summary>
		/// 当Project文件关闭后，相当于文件已经保存
		/// 触发编辑，并且关闭后好更新
		/// </summary>
		/// <param name="pj"></param>
		/// <param name="Cancel"></param>

		void OnProjectClose(Msp.Project pj, ref bool Cancel)
		{
			try
			{
				// On close after a write, the working-copy path is posted to the frame as an
				// unmanaged Unicode string pointer allocated with StringToHGlobalUni; it is not
				// freed in this method.
				if (_changed)
					// 文件<_editFileName>编辑后
					Win32.PostMessage(_frame.Handle, 3056, Marshal.StringToHGlobalUni(_editFileName).ToInt32(), 0);
			}
			finally
			{
				// Runs whether or not posting succeeds: drops the application reference and stops
				// watching, which also resets _changed.
				_app = null;
				DisposeWatcher();
			}
		}

		#region Watch的东西
		/// <summary>
		/// 创建对项目管理文件的监视
		/// </summary>
		/// <param name="file"></param>

		void CreateWatcher(string file)
		{
			// Watches only the one file, and only last-write changes, which set _changed.
			_fsw = new FileSystemWatcher(Path.GetDirectoryName(file));
			_fsw.Filter = Path.GetFileName(file);
			_fsw.NotifyFilter = NotifyFilters.LastWrite;
			_fsw.Changed += OnProjectChanged;
			_fsw.EnableRaisingEvents = true;
		}

		/// <summary>
		/// 释放对项目管理文件的监视
		/// </summary>

		void DisposeWatcher()
		{
			// Reset first so a later edit session starts with no pending change.
			_changed = false;
			if (_fsw != null)
			{
				_fsw.EnableRaisingEvents = false;
				_fsw.Dispose();
			}
		}

		/// <summary>
		/// 项目管理文件发生了变化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnProjectChanged(object sender, FileSystemEventArgs e)
		{
			// Raised on the watcher's own thread; it only sets the flag that OnProjectClose reads.
			_changed = true;
		}
		#endregion
		//进度条不定时的情况，特殊情况外部设置为否
		public bool ShowProgress { get; set; }
		/// <summary>
		/// Releases only the managed reference to the Project application; files and the watcher
		/// are closed by the other methods.
		/// </summary>
		public void Dispose()
		{
			_app = null;
		}
	}
	/// <summary>
	/// Snapshot of one Project task: dates are OLE Automation day counts with 0 for none, and
	/// OutlineParent is the parent's UniqueID or -1.
	/// </summary>
	public class JDTask
	{
		public int ID { get; set; }
		public string WBS { get; set; }
		public int UniqueID { get; set; }
		public int OutlineParent { get; set; }
		public string Name { get; set; }
		public double Start { get; set; }
		public double Finish { get; set; }
		public double ActualStart { get; set; }
		public double ActualFinish { get; set; }
		public double BaselineStart { get; set; }
		public double BaselineFinish { get; set; }
		public bool Critical { get; set; }
	}
}
