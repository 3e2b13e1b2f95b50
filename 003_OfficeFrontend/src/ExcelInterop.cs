using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.IO;
using Codice.CM.Common;

namespace OfficeFrontend
{
	/// <summary>
	/// Interop class between code and Excel client application
	/// </summary>
	public class ExcelInterop : IOpenRevisionsProvider
	{
		/// <summary>
		/// As WordInterop's, but without differences; the workbook events keep the item path on
		/// the active workbook.
		/// </summary>
		public ExcelInterop(Microsoft.Office.Interop.Excel.Application application)
		{
			mApplication = application;
			mController = new ActionController(this, null);

			mController.BeforeCheckin += new EventHandler(Controller_GenericBeforeAction);
			mController.BeforeCheckout += new CheckoutEventHandler(Controller_GenericBeforeAction);
			mController.BeforeAdd += new EventHandler(Controller_BeforeAdd);
			mController.BeforeRefresh += new EventHandler(Controller_BeforeRefresh);
			mController.BeforeUpdate += new EventHandler(Controller_BeforeUpdate);
			mController.AfterUpdate += new AfterOperationEventHandler(Controller_AfterUpdate);

			mApplication.SheetChange += new AppEvents_SheetChangeEventHandler(Application_SheetChange);
			mApplication.SheetActivate += new AppEvents_SheetActivateEventHandler(Application_SheetActivate);
			mApplication.WorkbookActivate += new AppEvents_WorkbookActivateEventHandler(Application_WorkbookActivate);
		}

		/// <summary>
		/// Gets a reference to the Plastic Controller class.
		/// </summary>
		public ActionController ActionController 
		{
			get 
			{
				return mController;
			}
		}

		void IOpenRevisionsProvider.Open(string path)
		{
			OpenWorkBook(path, true);
		}

		void Application_SheetChange(object Sh, Range Target)
		{
			OnChange();
		}

		void Application_SheetActivate(object Sh)
		{
			OnChange();
		}

		void Application_WorkbookActivate(Workbook Wb)
		{
			OnChange();
		}

		void OnChange()
		{
			// Skipped while this class is closing a workbook, so closing events do not point the
			// controller at a workbook that is going away.
			if (!mbOnClose)
				if (mApplication.Workbooks.Count > 0)
					UpdateItemName(mApplication.ActiveWorkbook);
		}

		void Controller_BeforeRefresh(object sender, EventArgs e)
		{
			UpdateItemName(mApplication.ActiveWorkbook);
		}

		void Controller_BeforeAdd(object sender, EventArgs e)
		{
			Workbook wb = mApplication.ActiveWorkbook;
			// An empty Path means the workbook has never been saved to disk, so there is no file
			// to add yet.
			if (wb.Path == string.Empty)
			{
				MessageBox.Show(Localization.GetString("SAVE_FOR_ADD"));

				Dialog dlg = mApplication.Dialogs[XlBuiltInDialog.xlDialogSaveAs];
				bool showResult = dlg.Show(  missing, missing, missing, missing, 
					missing, missing, missing, missing, missing, missing, 
					missing, missing, missing, missing, missing, missing,
					missing, missing, missing, missing, missing, missing, 
					missing, missing, missing, missing, missing, missing, missing, missing);

				// If the user cancels Save As, the add is cancelled.
				if (!showResult)
				  throw new CmException("OPERATION_CANCELED");
			}
			UpdateItemName(wb);

			if (!wb.Saved)
			{
				wb.Save();
			}
		}

		void Controller_GenericBeforeAction(object sender, EventArgs e) 
		{
			Workbook wb = mApplication.ActiveWorkbook;
			UpdateItemName(wb);

			if (!wb.Saved)
			{
				wb.Save();
			}
		}

		void Controller_BeforeUpdate(object sender, EventArgs e)
		{
			Workbook wb = mApplication.ActiveWorkbook;
			UpdateItemName(wb);
			// Closed without saving so the update can replace the file on disk; AfterUpdate
			// reopens it from the same path.
			CloseWorkbook(wb, false);
		}

		void Controller_AfterUpdate(object sender, AfterOperationEventArgs e)
		{
			OpenWorkBook(e.FileFullName,false);
		}

		/// <summary>
		/// Updates the name of the current item in the action controller
		/// </summary>
		/// <param name="wb">Excel workbook</param>
		public void UpdateItemName(Workbook wb)
		{
			mController.ItemFullPath = GetWorkbookFullPath(wb);
		}
		string GetWorkbookFullPath(Workbook wb)
		{
			return Path.Combine(wb.Path, wb.Name);
		}

		/// <summary>
		/// Shows an excel workbook
		/// </summary>
		/// <param name="fullPath">Excel workbook full path</param>
		/// <param name="bOpenAsReadOnly">read only or not</param>
		Workbook OpenWorkBook(string fullPath, bool bOpenAsReadOnly)
		{
			return mApplication.Workbooks.Open(fullPath, 
				missing, bOpenAsReadOnly, missing, missing, missing, missing, 
				missing, missing, missing, missing, missing, 
				missing, missing, missing);
		}

		/// <summary>
		/// Closes an excel workbook
		/// </summary>
		/// <param name="wb">Excel workbook</param>
		/// <param name="bNotSave">Save modifications or not</param>
		void CloseWorkbook(Workbook wb, bool bNotSave)
		{
			if (!wb.Saved && !bNotSave)
			{
				if (wb.ReadOnly)
				{
					// Changes in a read-only workbook cannot be saved; declining throws
					// OPERATION_CANCELED and the workbook stays open.
					if (!ActionController.YesNoQuestion(Localization.GetString("READONLY_CHANGED")))
						throw new CmException("OPERATION_CANCELED");  
				}
				else
					wb.Save();
			}

			// Set before Close and cleared in finally, so the activate events fired during closing
			// are ignored even if Close throws.
			mbOnClose = true;
			try
			{
				wb.Close(false, GetWorkbookFullPath(wb), true);
			}
			finally
			{
				mbOnClose = false;
			}
		}
	
		ActionController mController;
		Microsoft.Office.Interop.Excel.Application mApplication;
		object missing = Type.Missing;

		bool mbOnClose; 
	}
}
