using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controls;
using VALNEVIK.Huxley.UI.Controls.Standard;
using VALNEVIK.Huxley.UI.Framework.Skin;
using VALNEVIK.Huxley.UI.Model.Facades.Application;

namespace VALNEVIK.Huxley.Application
{
   public partial class CSMDIParent : Form, IParentForm
   {
      /// <summary>
      /// Each BeginInit and SuspendLayout here needs its EndInit or ResumeLayout once all
      /// properties are set.
      /// </summary>
      private void InitializeComponentPart2()
      {
         ((System.ComponentModel.ISupportInitialize)importAssistToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)receivePaymentToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)helpMenuStrip).BeginInit();
         ((System.ComponentModel.ISupportInitialize)valneVikPremierHelpToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsLearningCentre).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsShowHideFieldHelp).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsConfirmCompanyFile).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsActivateCompanyFile).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsChangeSerialNumber).BeginInit();
         ((System.ComponentModel.ISupportInitialize)changeProductToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsHelpUpdates).BeginInit();
         ((System.ComponentModel.ISupportInitialize)checkForUpdatesToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)registerForUpdatesToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)turnOffOnUpdateMessagesToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)currencyCalculatorItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsDiagnostics).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tsNetworkStatus).BeginInit();
         ((System.ComponentModel.ISupportInitialize)aboutVALNEVIKPremierToolStripMenuItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)rollBackAFinancialYearMenuItem).BeginInit();
         statusStrip.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)toolStripStatusLabel3).BeginInit();
         ((System.ComponentModel.ISupportInitialize)toolStripStatusLabel2).BeginInit();
         ((System.ComponentModel.ISupportInitialize)statusCompanyFileDropDownButton).BeginInit();
         ((System.ComponentModel.ISupportInitialize)statusContextMenuStrip).BeginInit();
         statusContextMenuStrip.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)statusUsersStripItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)statusGoOnlineStripItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)statusLearnAboutARStripItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)statusLearnHowToGoOnlineStripItem).BeginInit();
         ((System.ComponentModel.ISupportInitialize)skinSwitcher).BeginInit();
         SuspendLayout();
         menuStrip.Items.AddRange(new ToolStripMenuItem[10]
         {
           fileMenuStrip,
           editMenuStrip,
           listsMenuStrip,
           commandMenuStrip,
           setupMenuStrip,
           reportsMenuStrip,
           windowMenuStrip,
           servicesMenuStrip,
           toolsMenuStrip,
           helpMenuStrip
         });
         menuStrip.Location = new Point(0, 0);
         menuStrip.Name = "menuStrip";
         menuStrip.RenderMode = ToolStripRenderMode.Professional;
         menuStrip.RoundedBackgroundPainter = null;
         menuStrip.Size = new Size(892, 24);
         menuStrip.TabIndex = 0;
         menuStrip.Text = "MenuStrip";
         fileMenuStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
         fileMenuStrip.DropDownItems.AddRange(new ToolStripItem[24]
         {
           newDropItem,
           openDropItem,
           toolStripSeparator3,
           closeDropItem,
           toolStripSeparator4,
           printDropItem,
           toolStripSeparator5,
           migrateCustomFormsToolStripMenuItem,
           backupDropItem,
           restoreDropItem,
           verifyCompanyDropItem,
           optimiseCompanyDropItem,
           uploadCompanyFileDropItem,
           activeWorkstationsDropItem,
           toolStripSeparator6,
           closeFinancialYearMenuItem,
           rollBackAFinancialYearMenuItem,
           toolStripSeparator8,
           impExpDropItem,
           accountantDropItem,
           staToolStripSeparator2,
           switchCompanyFileUserDropItem,
           toolStripSeparator7,
           exitDropItem
         });
         fileMenuStrip.IconType = IconType.NotSet;
         fileMenuStrip.Name = "fileMenuStrip";
         fileMenuStrip.Size = new Size(37, 20);
         fileMenuStrip.TagImage = null;
         fileMenuStrip.TagType = TagType.Undefined;
         fileMenuStrip.Text = "&File";
         newDropItem.IconType = IconType.NotSet;
         newDropItem.Name = "newDropItem";
         newDropItem.ShortcutKeys = Keys.N | Keys.Control;
         newDropItem.Size = new Size(222, 22);
         newDropItem.TagImage = null;
         newDropItem.TagType = TagType.Undefined;
         newDropItem.Text = "&New";
         newDropItem.Click += new EventHandler(newDropItem_Click);
         openDropItem.IconType = IconType.NotSet;
         openDropItem.Name = "openDropItem";
         openDropItem.ShortcutKeys = Keys.O | Keys.Control;
         openDropItem.Size = new Size(222, 22);
         openDropItem.TagImage = null;
         openDropItem.TagType = TagType.Undefined;
         openDropItem.Text = "&Open...";
         openDropItem.Click += new EventHandler(openDropItem_Click);
         toolStripSeparator3.Name = "toolStripSeparator3";
         toolStripSeparator3.Size = new Size(219, 6);
         closeDropItem.IconType = IconType.NotSet;
         closeDropItem.Name = "closeDropItem";
         closeDropItem.Size = new Size(222, 22);
         closeDropItem.TagImage = null;
         closeDropItem.TagType = TagType.Undefined;
         closeDropItem.Text = "Close Window";
         closeDropItem.Click += new EventHandler(CloseActiveChildWindow);
         toolStripSeparator4.Name = "toolStripSeparator4";
         toolStripSeparator4.Size = new Size(219, 6);
         printDropItem.IconType = IconType.NotSet;
         printDropItem.Name = "printDropItem";
         printDropItem.ShortcutKeys = Keys.P | Keys.Control;
         printDropItem.Size = new Size(222, 22);
         printDropItem.TagImage = null;
         printDropItem.TagType = TagType.Undefined;
         printDropItem.Text = "Print...";
         printDropItem.Click += new EventHandler(printDropItem_Click);
         toolStripSeparator5.Name = "toolStripSeparator5";
         toolStripSeparator5.Size = new Size(219, 6);
         migrateCustomFormsToolStripMenuItem.IconType = IconType.NotSet;
         migrateCustomFormsToolStripMenuItem.Name = "migrateCustomFormsToolStripMenuItem";
         migrateCustomFormsToolStripMenuItem.Size = new Size(222, 22);
         migrateCustomFormsToolStripMenuItem.TagImage = null;
         migrateCustomFormsToolStripMenuItem.TagType = TagType.Undefined;
         migrateCustomFormsToolStripMenuItem.Text = "Migrate Custom Forms";
         migrateCustomFormsToolStripMenuItem.Click += new EventHandler(migrateCustomFormsToolStripMenuItem_Click);
         backupDropItem.DataBindings.Add(new Binding("Enabled", _viewModelBindingSource, "AllowBackupAndRestore", true));
         backupDropItem.EntityInfoEntityId = null;
         backupDropItem.EntityInfoParameters = new object[1]
         {
           UIViewType.CompanyFileBackup
         };
         backupDropItem.EntityInfoType = null;
         backupDropItem.FormTypeId = UIViewType.Backup;
         backupDropItem.IconType = IconType.NotSet;
         backupDropItem.LoadAsModal = true;
         backupDropItem.Name = "backupDropItem";
         backupDropItem.Size = new Size(222, 22);
         backupDropItem.TagImage = null;
         backupDropItem.TagType = TagType.Undefined;
         backupDropItem.Text = "Back Up...";
         backupDropItem.Click += new EventHandler(backupDropItem_Click);
         _viewModelBindingSource.DataSource = typeof (CSMDIParentViewModel);
         restoreDropItem.DataBindings.Add(new Binding("Enabled", _viewModelBindingSource, "AllowBackupAndRestore", true));
         restoreDropItem.EntityInfoEntityId = null;
         restoreDropItem.EntityInfoParameters = null;
         restoreDropItem.EntityInfoType = null;
         restoreDropItem.FormTypeId = UIViewType.Restore;
         restoreDropItem.IconType = IconType.NotSet;
         restoreDropItem.LoadAsModal = true;
         restoreDropItem.Name = "restoreDropItem";
         restoreDropItem.RequireOpenCompanyFile = false;
         restoreDropItem.RequireUserLogOff = true;
         restoreDropItem.Size = new Size(222, 22);
         restoreDropItem.TagImage = null;
         restoreDropItem.TagType = TagType.Undefined;
         restoreDropItem.Text = "Restore...";
         restoreDropItem.Click += new EventHandler(restoreDropItem_Click);
         verifyCompanyDropItem.IconType = IconType.NotSet;
         verifyCompanyDropItem.Name = "verifyCompanyDropItem";
         verifyCompanyDropItem.Size = new Size(222, 22);
         verifyCompanyDropItem.TagImage = null;
         verifyCompanyDropItem.TagType = TagType.Undefined;
         verifyCompanyDropItem.Text = "Verify Company File...";
         optimiseCompanyDropItem.IconType = IconType.NotSet;
         optimiseCompanyDropItem.Name = "optimiseCompanyDropItem";
         optimiseCompanyDropItem.Size = new Size(222, 22);
         optimiseCompanyDropItem.TagImage = null;
         optimiseCompanyDropItem.TagType = TagType.Undefined;
         optimiseCompanyDropItem.Text = "Optimise Company File";
         uploadCompanyFileDropItem.DataBindings.Add(new Binding("Enabled", _viewModelBindingSource, "UploadCompanyFileMenuEnabled", true));
         uploadCompanyFileDropItem.DataBindings.Add(new Binding("Available", _viewModelBindingSource, "UploadCompanyFileMenuVisible", true));
         uploadCompanyFileDropItem.Enabled = false;
         uploadCompanyFileDropItem.IconType = IconType.NotSet;
         uploadCompanyFileDropItem.Image = Properties.Resources.Huxley_taskbar_cloud_icon;
         uploadCompanyFileDropItem.Name = "uploadCompanyFileDropItem";
         uploadCompanyFileDropItem.Size = new Size(222, 22);
         uploadCompanyFileDropItem.TagImage = null;
         uploadCompanyFileDropItem.TagType = TagType.Undefined;
         uploadCompanyFileDropItem.Text = "Go Online (Upload This File)";
         uploadCompanyFileDropItem.Click += new EventHandler(uploadCompanyFileDropItem_Click);
         activeWorkstationsDropItem.IconType = IconType.NotSet;
         activeWorkstationsDropItem.Name = "activeWorkstationsDropItem";
         activeWorkstationsDropItem.Size = new Size(222, 22);
         activeWorkstationsDropItem.TagImage = null;
         activeWorkstationsDropItem.TagType = TagType.Undefined;
         activeWorkstationsDropItem.Text = "Active Workstations";
         toolStripSeparator6.Name = "toolStripSeparator6";
         toolStripSeparator6.Size = new Size(219, 6);
         closeFinancialYearMenuItem.EntityInfoEntityId = null;
         closeFinancialYearMenuItem.EntityInfoParameters = null;
         closeFinancialYearMenuItem.EntityInfoType = null;
         closeFinancialYearMenuItem.FormTypeId = UIViewType.CloseYear;
         closeFinancialYearMenuItem.IconType = IconType.NotSet;
         closeFinancialYearMenuItem.LoadAsModal = true;
         closeFinancialYearMenuItem.Name = "closeFinancialYearMenuItem";
         closeFinancialYearMenuItem.Size = new Size(222, 22);
         closeFinancialYearMenuItem.TagImage = null;
         closeFinancialYearMenuItem.TagType = TagType.Undefined;
         closeFinancialYearMenuItem.Text = "Close a &Financial Year";
         closeFinancialYearMenuItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         toolStripSeparator8.Name = "toolStripSeparator8";
         toolStripSeparator8.Size = new Size(219, 6);
         impExpDropItem.EntityInfoEditMode = EditMode.AddNew;
         impExpDropItem.EntityInfoEntityId = null;
         impExpDropItem.EntityInfoParameters = null;
         impExpDropItem.EntityInfoType = null;
         impExpDropItem.FormTypeId = UIViewType.ImportExport;
         impExpDropItem.IconType = IconType.NotSet;
         impExpDropItem.Name = "impExpDropItem";
         impExpDropItem.Size = new Size(222, 22);
         impExpDropItem.TagImage = null;
         impExpDropItem.TagType = TagType.Undefined;
         impExpDropItem.Text = "&Import/Export Assistant";
         impExpDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         accountantDropItem.DropDownItems.AddRange(new ToolStripItem[3]
         {
           receiveFromAccountantDropItem,
           sendToAccountantDropItem,
           sendToCeeDataDropItem
         });
         accountantDropItem.IconType = IconType.NotSet;
         accountantDropItem.Name = "accountantDropItem";
         accountantDropItem.Size = new Size(222, 22);
         accountantDropItem.TagImage = null;
         accountantDropItem.TagType = TagType.Undefined;
         accountantDropItem.Text = "Accountant&Link";
         receiveFromAccountantDropItem.DropDownItems.AddRange(new ToolStripItem[1]
         {
           listsOfAccountsDropItem
         });
         receiveFromAccountantDropItem.IconType = IconType.NotSet;
         receiveFromAccountantDropItem.Name = "receiveFromAccountantDropItem";
         receiveFromAccountantDropItem.Size = new Size(265, 22);
         receiveFromAccountantDropItem.TagImage = null;
         receiveFromAccountantDropItem.TagType = TagType.Undefined;
         receiveFromAccountantDropItem.Text = "Receive from &Accountant";
         listsOfAccountsDropItem.EntityInfoEditMode = EditMode.AddNew;
         listsOfAccountsDropItem.EntityInfoEntityId = null;
         listsOfAccountsDropItem.EntityInfoParameters = null;
         listsOfAccountsDropItem.EntityInfoType = null;
         listsOfAccountsDropItem.FormTypeId = UIViewType.Unknown;
         listsOfAccountsDropItem.IconType = IconType.NotSet;
         listsOfAccountsDropItem.Name = "listsOfAccountsDropItem";
         listsOfAccountsDropItem.RequireUserLogOff = true;
         listsOfAccountsDropItem.Size = new Size(164, 22);
         listsOfAccountsDropItem.TagImage = null;
         listsOfAccountsDropItem.TagType = TagType.Undefined;
         listsOfAccountsDropItem.Text = "&Lists of Accounts";
         listsOfAccountsDropItem.Click += new EventHandler(listsOfAccountsDropItem_Click);
         sendToAccountantDropItem.EntityInfoEditMode = EditMode.AddNew;
         sendToAccountantDropItem.EntityInfoEntityId = null;
         sendToAccountantDropItem.EntityInfoParameters = null;
         sendToAccountantDropItem.EntityInfoType = null;
         sendToAccountantDropItem.FormTypeId = UIViewType.AccSend;
         sendToAccountantDropItem.IconType = IconType.NotSet;
         sendToAccountantDropItem.Name = "sendToAccountantDropItem";
         sendToAccountantDropItem.Size = new Size(265, 22);
         sendToAccountantDropItem.TagImage = null;
         sendToAccountantDropItem.TagType = TagType.Undefined;
         sendToAccountantDropItem.Text = "Sen&d to VALNEVIK Accountants Office...";
         sendToAccountantDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         sendToCeeDataDropItem.EntityInfoEditMode = EditMode.AddNew;
         sendToCeeDataDropItem.EntityInfoEntityId = null;
         sendToCeeDataDropItem.EntityInfoParameters = null;
         sendToCeeDataDropItem.EntityInfoType = null;
         sendToCeeDataDropItem.FormTypeId = UIViewType.CeeDataSend;
         sendToCeeDataDropItem.IconType = IconType.NotSet;
         sendToCeeDataDropItem.Name = "sendToCeeDataDropItem";
         sendToCeeDataDropItem.Size = new Size(265, 22);
         sendToCeeDataDropItem.TagImage = null;
         sendToCeeDataDropItem.TagType = TagType.Undefined;
         sendToCeeDataDropItem.Text = "Send to VALNEVIK A&E Accounts";
         sendToCeeDataDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         staToolStripSeparator2.Name = "staToolStripSeparator2";
         staToolStripSeparator2.Size = new Size(219, 6);
         switchCompanyFileUserDropItem.IconType = IconType.NotSet;
         switchCompanyFileUserDropItem.Name = "switchCompanyFileUserDropItem";
         switchCompanyFileUserDropItem.Size = new Size(222, 22);
         switchCompanyFileUserDropItem.TagImage = null;
         switchCompanyFileUserDropItem.TagType = TagType.Undefined;
         switchCompanyFileUserDropItem.Text = "Switch company file user";
         switchCompanyFileUserDropItem.Click += new EventHandler(switchCompanyFileUserDropItem_Click);
         toolStripSeparator7.Name = "toolStripSeparator7";
         toolStripSeparator7.Size = new Size(219, 6);
         exitDropItem.IconType = IconType.NotSet;
         exitDropItem.Name = "exitDropItem";
         exitDropItem.Size = new Size(222, 22);
         exitDropItem.TagImage = null;
         exitDropItem.TagType = TagType.Undefined;
         exitDropItem.Text = "Exit";
         exitDropItem.Click += new EventHandler(exitDropItem_Click);
         editMenuStrip.DataBindings.Add(new Binding("Enabled", _viewModelBindingSource, "HasOpenCompanyFile", true));
         editMenuStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
         editMenuStrip.DropDownItems.AddRange(new ToolStripItem[18]
         {
           undoDropItem,
           toolStripSeparator9,
           cutDropItem,
           copyDropItem,
           pasteDropItem,
           clearDropItem,
           EraseDropItem,
           saveAsRecurDropItem,
           toolStripSeparator10,
           deleteLineDropItem,
           insertLineDropItem,
           insertHeaderDropItem,
           insertSubtotalDropItem,
           toolStripSeparator11,
           selectDropItem,
           selectFrmListDropItem,
           toolStripSeparator12,
           recapTransDropItem
         });
         editMenuStrip.IconType = IconType.NotSet;
         editMenuStrip.Name = "editMenuStrip";
         editMenuStrip.Size = new Size(39, 20);
         editMenuStrip.TagImage = null;
         editMenuStrip.TagType = TagType.Undefined;
         editMenuStrip.Text = "&Edit";
         editMenuStrip.DropDownOpening += new EventHandler(editMenuStrip_DropDownOpening);
         undoDropItem.IconType = IconType.NotSet;
         undoDropItem.Name = "undoDropItem";
         undoDropItem.ShortcutKeyDisplayString = "Ctrl+Z";
         undoDropItem.Size = new Size(222, 22);
         undoDropItem.TagImage = null;
         undoDropItem.TagType = TagType.Undefined;
         undoDropItem.Text = "Undo";
         undoDropItem.Click += new EventHandler(undoDropItem_Click);
         toolStripSeparator9.Name = "toolStripSeparator9";
         toolStripSeparator9.Size = new Size(219, 6);
         cutDropItem.IconType = IconType.NotSet;
         cutDropItem.Name = "cutDropItem";
         cutDropItem.ShortcutKeyDisplayString = "Ctrl+X";
         cutDropItem.Size = new Size(222, 22);
         cutDropItem.TagImage = null;
         cutDropItem.TagType = TagType.Undefined;
         cutDropItem.Text = "Cut";
         cutDropItem.Click += new EventHandler(CutToolStripMenuItem_Click);
         copyDropItem.IconType = IconType.NotSet;
         copyDropItem.Name = "copyDropItem";
         copyDropItem.ShortcutKeyDisplayString = "Ctrl+C";
         copyDropItem.Size = new Size(222, 22);
         copyDropItem.TagImage = null;
         copyDropItem.TagType = TagType.Undefined;
         copyDropItem.Text = "Copy";
         copyDropItem.Click += new EventHandler(CopyToolStripMenuItem_Click);
         pasteDropItem.IconType = IconType.NotSet;
         pasteDropItem.Name = "pasteDropItem";
         pasteDropItem.ShortcutKeyDisplayString = "Ctrl+V";
         pasteDropItem.Size = new Size(222, 22);
         pasteDropItem.TagImage = null;
         pasteDropItem.TagType = TagType.Undefined;
         pasteDropItem.Text = "Paste";
         pasteDropItem.Click += new EventHandler(PasteToolStripMenuItem_Click);
         clearDropItem.IconType = IconType.NotSet;
         clearDropItem.Name = "clearDropItem";
         clearDropItem.Size = new Size(222, 22);
         clearDropItem.TagImage = null;
         clearDropItem.TagType = TagType.Undefined;
         clearDropItem.Text = "Clear";
         clearDropItem.Click += new EventHandler(clearDropItem_Click);
         EraseDropItem.Enabled = false;
         EraseDropItem.HoverHelpControlTag = "EraseDropItem";
         EraseDropItem.IconType = IconType.NotSet;
         EraseDropItem.Name = "EraseDropItem";
         EraseDropItem.Size = new Size(222, 22);
         EraseDropItem.TagImage = null;
         EraseDropItem.TagType = TagType.Undefined;
         EraseDropItem.Text = "Erase";
         saveAsRecurDropItem.Enabled = false;
         saveAsRecurDropItem.IconType = IconType.NotSet;
         saveAsRecurDropItem.Name = "saveAsRecurDropItem";
         saveAsRecurDropItem.Size = new Size(222, 22);
         saveAsRecurDropItem.TagImage = null;
         saveAsRecurDropItem.TagType = TagType.Undefined;
         saveAsRecurDropItem.Text = "Save as Recurring";
         toolStripSeparator10.Name = "toolStripSeparator10";
         toolStripSeparator10.Size = new Size(219, 6);
         deleteLineDropItem.Enabled = false;
         deleteLineDropItem.IconType = IconType.NotSet;
         deleteLineDropItem.Name = "deleteLineDropItem";
         deleteLineDropItem.ShortcutKeys = Keys.D | Keys.Shift | Keys.Control;
         deleteLineDropItem.Size = new Size(222, 22);
         deleteLineDropItem.TagImage = null;
         deleteLineDropItem.TagType = TagType.Undefined;
         deleteLineDropItem.Text = "Delete Line";
         insertLineDropItem.Enabled = false;
         insertLineDropItem.IconType = IconType.NotSet;
         insertLineDropItem.Name = "insertLineDropItem";
         insertLineDropItem.ShortcutKeys = Keys.I | Keys.Shift | Keys.Control;
         insertLineDropItem.Size = new Size(222, 22);
         insertLineDropItem.TagImage = null;
         insertLineDropItem.TagType = TagType.Undefined;
         insertLineDropItem.Text = "Insert Line";
         insertHeaderDropItem.Enabled = false;
         insertHeaderDropItem.IconType = IconType.NotSet;
         insertHeaderDropItem.Name = "insertHeaderDropItem";
         insertHeaderDropItem.ShortcutKeys = Keys.R | Keys.Shift | Keys.Control;
         insertHeaderDropItem.Size = new Size(222, 22);
         insertHeaderDropItem.TagImage = null;
         insertHeaderDropItem.TagType = TagType.Undefined;
         insertHeaderDropItem.Text = "Insert Header";
         insertSubtotalDropItem.Enabled = false;
         insertSubtotalDropItem.IconType = IconType.NotSet;
         insertSubtotalDropItem.Name = "insertSubtotalDropItem";
         insertSubtotalDropItem.ShortcutKeys = Keys.S | Keys.Shift | Keys.Control;
         insertSubtotalDropItem.Size = new Size(222, 22);
         insertSubtotalDropItem.TagImage = null;
         insertSubtotalDropItem.TagType = TagType.Undefined;
         insertSubtotalDropItem.Text = "Insert Subtotal";
         toolStripSeparator11.Name = "toolStripSeparator11";
         toolStripSeparator11.Size = new Size(219, 6);
         selectDropItem.Enabled = false;
         selectDropItem.IconType = IconType.NotSet;
         selectDropItem.Name = "selectDropItem";
         selectDropItem.ShortcutKeys = Keys.A | Keys.Control;
         selectDropItem.Size = new Size(222, 22);
         selectDropItem.TagImage = null;
         selectDropItem.TagType = TagType.Undefined;
         selectDropItem.Text = "Select";
         selectDropItem.Click += new EventHandler(selectDropItem_Click);
         selectFrmListDropItem.Enabled = false;
         selectFrmListDropItem.IconType = IconType.NotSet;
         selectFrmListDropItem.Name = "selectFrmListDropItem";
         selectFrmListDropItem.ShortcutKeys = Keys.L | Keys.Control;
         selectFrmListDropItem.Size = new Size(222, 22);
         selectFrmListDropItem.TagImage = null;
         selectFrmListDropItem.TagType = TagType.Undefined;
         selectFrmListDropItem.Text = "Select from List";
         selectFrmListDropItem.Click += new EventHandler(selectFrmListDropItem_Click);
         toolStripSeparator12.Name = "toolStripSeparator12";
         toolStripSeparator12.Size = new Size(219, 6);
         recapTransDropItem.Enabled = false;
         recapTransDropItem.IconType = IconType.NotSet;
         recapTransDropItem.Name = "recapTransDropItem";
         recapTransDropItem.ShortcutKeys = Keys.R | Keys.Control;
         recapTransDropItem.Size = new Size(222, 22);
         recapTransDropItem.TagImage = null;
         recapTransDropItem.TagType = TagType.Undefined;
         recapTransDropItem.Text = "Recap Transaction";
         listsMenuStrip.DataBindings.Add(new Binding("Enabled", _viewModelBindingSource, "HasOpenCompanyFile", true));
         listsMenuStrip.DisplayStyle = ToolStripItemDisplayStyle.Text;
         listsMenuStrip.DropDownItems.AddRange(new ToolStripItem[21]
         {
           accountsDropItem,
           cardsDropItem,
           activitiesDropItem,
           itemsDropItem,
           jobsDropItem,
           categoriesDropItem,
           locationsDropItem,
           tssLists1,
           taxCodesDropItem,
           recurTransDropItem,
           tssLists2,
           payrollCategoriesDropItem,
           superannuationFundsDropItem,
           empClassificationsDropItem,
           tssLists3,
           customLstsFldNamesDropItem,
           customLstsDropItem,
           salesPurchDropItem,
           identifiersDropItem,
           tssLists4,
           mniCurrencies
         });
         listsMenuStrip.IconType = IconType.NotSet;
         listsMenuStrip.Name = "listsMenuStrip";
         listsMenuStrip.Size = new Size(42, 20);
         listsMenuStrip.TagImage = null;
         listsMenuStrip.TagType = TagType.Undefined;
         listsMenuStrip.Text = "L&ists";
         accountsDropItem.EntityInfoEntityId = null;
         accountsDropItem.EntityInfoParameters = null;
         accountsDropItem.EntityInfoType = null;
         accountsDropItem.FormTypeId = UIViewType.BankingAccountList;
         accountsDropItem.IconType = IconType.NotSet;
         accountsDropItem.Name = "accountsDropItem";
         accountsDropItem.Size = new Size(235, 22);
         accountsDropItem.TagImage = null;
         accountsDropItem.TagType = TagType.Undefined;
         accountsDropItem.Text = "&Accounts";
         accountsDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         cardsDropItem.EntityInfoEntityId = null;
         cardsDropItem.EntityInfoParameters = null;
         cardsDropItem.EntityInfoType = null;
         cardsDropItem.FormTypeId = UIViewType.Card;
         cardsDropItem.IconType = IconType.NotSet;
         cardsDropItem.Name = "cardsDropItem";
         cardsDropItem.Size = new Size(235, 22);
         cardsDropItem.TagImage = null;
         cardsDropItem.TagType = TagType.Undefined;
         cardsDropItem.Text = "Car&ds";
         cardsDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         activitiesDropItem.EntityInfoEntityId = null;
         activitiesDropItem.EntityInfoParameters = null;
         activitiesDropItem.EntityInfoType = null;
         activitiesDropItem.FormTypeId = UIViewType.ActivityList;
         activitiesDropItem.IconType = IconType.NotSet;
         activitiesDropItem.Name = "activitiesDropItem";
         activitiesDropItem.Size = new Size(235, 22);
         activitiesDropItem.TagImage = null;
         activitiesDropItem.TagType = TagType.Undefined;
         activitiesDropItem.Text = "Acti&vities";
         activitiesDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         itemsDropItem.EntityInfoEntityId = null;
         itemsDropItem.EntityInfoParameters = null;
         itemsDropItem.EntityInfoType = null;
         itemsDropItem.FormTypeId = UIViewType.Item2;
         itemsDropItem.IconType = IconType.NotSet;
         itemsDropItem.Name = "itemsDropItem";
         itemsDropItem.Size = new Size(235, 22);
         itemsDropItem.TagImage = null;
         itemsDropItem.TagType = TagType.Undefined;
         itemsDropItem.Text = "&Items";
         itemsDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         jobsDropItem.EntityInfoEntityId = null;
         jobsDropItem.EntityInfoParameters = null;
         jobsDropItem.EntityInfoType = null;
         jobsDropItem.FormTypeId = UIViewType.JobList;
         jobsDropItem.IconType = IconType.NotSet;
         jobsDropItem.Name = "jobsDropItem";
         jobsDropItem.Size = new Size(235, 22);
         jobsDropItem.TagImage = null;
         jobsDropItem.TagType = TagType.Undefined;
         jobsDropItem.Text = "Jo&bs";
         jobsDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         categoriesDropItem.EntityInfoEntityId = null;
         categoriesDropItem.EntityInfoParameters = null;
         categoriesDropItem.EntityInfoType = null;
         categoriesDropItem.FormTypeId = UIViewType.CostCentre;
         categoriesDropItem.IconType = IconType.NotSet;
         categoriesDropItem.Name = "categoriesDropItem";
         categoriesDropItem.Size = new Size(235, 22);
         categoriesDropItem.TagImage = null;
         categoriesDropItem.TagType = TagType.Undefined;
         categoriesDropItem.Text = "&Cost Centres";
         categoriesDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         locationsDropItem.EntityInfoEntityId = null;
         locationsDropItem.EntityInfoParameters = null;
         locationsDropItem.EntityInfoType = null;
         locationsDropItem.FormTypeId = UIViewType.Location;
         locationsDropItem.IconType = IconType.NotSet;
         locationsDropItem.Name = "locationsDropItem";
         locationsDropItem.Size = new Size(235, 22);
         locationsDropItem.TagImage = null;
         locationsDropItem.TagType = TagType.Undefined;
         locationsDropItem.Text = "&Locations";
         locationsDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         tssLists1.Name = "tssLists1";
         tssLists1.Size = new Size(232, 6);
         taxCodesDropItem.EntityInfoEntityId = null;
         taxCodesDropItem.EntityInfoParameters = null;
         taxCodesDropItem.EntityInfoType = null;
         taxCodesDropItem.FormTypeId = UIViewType.TaxCodeList;
         taxCodesDropItem.IconType = IconType.NotSet;
         taxCodesDropItem.Name = "taxCodesDropItem";
         taxCodesDropItem.Size = new Size(235, 22);
         taxCodesDropItem.TagImage = null;
         taxCodesDropItem.TagType = TagType.Undefined;
         taxCodesDropItem.Text = "Ta&x Codes";
         taxCodesDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         recurTransDropItem.EntityInfoEntityId = null;
         recurTransDropItem.EntityInfoParameters = null;
         recurTransDropItem.EntityInfoType = null;
         recurTransDropItem.FormTypeId = UIViewType.RecurringTransactionList;
         recurTransDropItem.IconType = IconType.NotSet;
         recurTransDropItem.Name = "recurTransDropItem";
         recurTransDropItem.Size = new Size(235, 22);
         recurTransDropItem.TagImage = null;
         recurTransDropItem.TagType = TagType.Undefined;
         recurTransDropItem.Text = "Recu&rring Transactions";
         recurTransDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         tssLists2.Name = "tssLists2";
         tssLists2.Size = new Size(232, 6);
         payrollCategoriesDropItem.EntityInfoEntityId = null;
         payrollCategoriesDropItem.EntityInfoParameters = null;
         payrollCategoriesDropItem.EntityInfoType = null;
         payrollCategoriesDropItem.FormTypeId = UIViewType.PayrollItemList;
         payrollCategoriesDropItem.IconType = IconType.NotSet;
         payrollCategoriesDropItem.Name = "payrollCategoriesDropItem";
         payrollCategoriesDropItem.Size = new Size(235, 22);
         payrollCategoriesDropItem.TagImage = null;
         payrollCategoriesDropItem.TagType = TagType.Undefined;
         payrollCategoriesDropItem.Text = "Payroll Cate&gories";
         payrollCategoriesDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         superannuationFundsDropItem.EntityInfoEntityId = null;
         superannuationFundsDropItem.EntityInfoParameters = null;
         superannuationFundsDropItem.EntityInfoType = null;
         superannuationFundsDropItem.FormTypeId = UIViewType.SuperFundList;
         superannuationFundsDropItem.IconType = IconType.NotSet;
         superannuationFundsDropItem.Name = "superannuationFundsDropItem";
         superannuationFundsDropItem.Size = new Size(235, 22);
         superannuationFundsDropItem.TagImage = null;
         superannuationFundsDropItem.TagType = TagType.Undefined;
         superannuationFundsDropItem.Text = "&Superannuation Funds";
         superannuationFundsDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         empClassificationsDropItem.EntityInfoEntityId = null;
         empClassificationsDropItem.EntityInfoParameters = null;
         empClassificationsDropItem.EntityInfoType = null;
         empClassificationsDropItem.FormTypeId = UIViewType.EmpClassList;
         empClassificationsDropItem.IconType = IconType.NotSet;
         empClassificationsDropItem.Name = "empClassificationsDropItem";
         empClassificationsDropItem.Size = new Size(235, 22);
         empClassificationsDropItem.TagImage = null;
         empClassificationsDropItem.TagType = TagType.Undefined;
         empClassificationsDropItem.Text = "Em&ployment Classifications";
         empClassificationsDropItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         tssLists3.Name = "tssLists3";
         tssLists3.Size = new Size(232, 6);
         customLstsFldNamesDropItem.DropDownItems.AddRange(new ToolStripMenuItem[6]
         {
           priceLevelsToolStripMenuItem,
           itemsToolStripMenuItem,
           customerToolStripMenuItem,
           suppliersToolStripMenuItem,
           employeeToolStripMenuItem,
           personalToolStripMenuItem
         });
         customLstsFldNamesDropItem.EntityInfoEditMode = EditMode.EditFull;
         customLstsFldNamesDropItem.EntityInfoEntityId = null;
         customLstsFldNamesDropItem.EntityInfoParameters = null;
         customLstsFldNamesDropItem.EntityInfoType = null;
         customLstsFldNamesDropItem.FormTypeId = UIViewType.CustomListsFieldNames;
         customLstsFldNamesDropItem.IconType = IconType.NotSet;
         customLstsFldNamesDropItem.Name = "customLstsFldNamesDropItem";
         customLstsFldNamesDropItem.Size = new Size(235, 22);
         customLstsFldNamesDropItem.TagImage = null;
         customLstsFldNamesDropItem.TagType = TagType.Undefined;
         customLstsFldNamesDropItem.Text = "C&ustom Lists && Field Names";
         priceLevelsToolStripMenuItem.EntityInfoEditMode = EditMode.EditFull;
         priceLevelsToolStripMenuItem.EntityInfoEntityId = null;
         priceLevelsToolStripMenuItem.EntityInfoParameters = null;
         priceLevelsToolStripMenuItem.EntityInfoType = null;
         priceLevelsToolStripMenuItem.FormTypeId = UIViewType.CustomListsFieldNames;
         priceLevelsToolStripMenuItem.IconType = IconType.NotSet;
         priceLevelsToolStripMenuItem.Name = "priceLevelsToolStripMenuItem";
         priceLevelsToolStripMenuItem.Size = new Size(135, 22);
         priceLevelsToolStripMenuItem.TagImage = null;
         priceLevelsToolStripMenuItem.TagType = TagType.Undefined;
         priceLevelsToolStripMenuItem.Text = "Price Le&vels";
         priceLevelsToolStripMenuItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         itemsToolStripMenuItem.EntityInfoEditMode = EditMode.EditFull;
         itemsToolStripMenuItem.EntityInfoEntityId = null;
         itemsToolStripMenuItem.EntityInfoParameters = null;
         itemsToolStripMenuItem.EntityInfoType = null;
         itemsToolStripMenuItem.FormTypeId = UIViewType.CustomListsFieldNames;
         itemsToolStripMenuItem.IconType = IconType.NotSet;
         itemsToolStripMenuItem.Name = "itemsToolStripMenuItem";
         itemsToolStripMenuItem.Size = new Size(135, 22);
         itemsToolStripMenuItem.TagImage = null;
         itemsToolStripMenuItem.TagType = TagType.Undefined;
         itemsToolStripMenuItem.Text = "&Items";
         itemsToolStripMenuItem.Click += new EventHandler(screenLaunchMenuItem_Click);
         customerToolStripMenuItem.EntityInfoEditMode = EditMode.EditFull;
         customerToolStripMenuItem.EntityInfoEntityId = null;
         customerToolStripMenuItem.EntityInfoParameters = null;
         customerToolStripMenuItem.EntityInfoType = null;
         customerToolStripMenuItem.FormTypeId = UIViewType.CustomListsFieldNames;
      }
   }
}
