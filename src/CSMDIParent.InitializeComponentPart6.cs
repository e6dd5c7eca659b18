namespace VALNEVIK.Huxley.Application
{
    public partial class CSMDIParent : System.Windows.Forms.Form, VALNEVIK.Huxley.UI.API.Base.IParentForm
    {
        /// <summary>
        /// The Setup menu is enabled only while the view model's HasOpenCompanyFile is true.
        /// </summary>
        private void InitializeComponentPart6()
        {
            findTransactionsPayrollToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            findTransactionsPayrollToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            findTransactionsPayrollToolStripMenuItem.TagImage = null;
            findTransactionsPayrollToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            findTransactionsPayrollToolStripMenuItem.Text = "&Find Transactions";
            findTransactionsPayrollToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            inventoryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            commandCentreInventoryToolStripMenuItem,
            itemsListToolStripMenuItem,
            receiveItemsToolStripMenuItem,
            customListsToolStripMenuItem,
            adjustInventoryToolStripMenuItem,
            buildItemsToolStripMenuItem,
            autoBuildItemsToolStripMenuItem,
            setItemPricesToolStripMenuItem,
            countInventoryToolStripMenuItem,
            locationsListToolStripMenuItem,
            moveItemsToolStripMenuItem,
            tssInventory1,
            transactionJournalToolStripMenuItem,
            itemsRegisterToolStripMenuItem,
            tssInventory2,
            mPoweredServicesCentreInventoryToolStripMenuItem,
            tssInventory3,
            toDoListInventoryToolStripMenuItem,
            findTransactionsInventoryToolStripMenuItem});
            inventoryToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            inventoryToolStripMenuItem.Name = "inventoryToolStripMenuItem";
            inventoryToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            inventoryToolStripMenuItem.TagImage = null;
            inventoryToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            inventoryToolStripMenuItem.Text = "&Inventory";
            commandCentreInventoryToolStripMenuItem.DataBindings.Add(new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "CommandCentreInventoryLaunchEntityInfoParameters", true));
            commandCentreInventoryToolStripMenuItem.EntityInfoEntityId = null;
            commandCentreInventoryToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            commandCentreInventoryToolStripMenuItem.EntityInfoType = null;
            commandCentreInventoryToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.InventoryControl;
            commandCentreInventoryToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            commandCentreInventoryToolStripMenuItem.Name = "commandCentreInventoryToolStripMenuItem";
            commandCentreInventoryToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D7;
            commandCentreInventoryToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            commandCentreInventoryToolStripMenuItem.TagImage = null;
            commandCentreInventoryToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            commandCentreInventoryToolStripMenuItem.Text = "&Command Centre";
            commandCentreInventoryToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            itemsListToolStripMenuItem.EntityInfoEntityId = null;
            itemsListToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            itemsListToolStripMenuItem.EntityInfoType = null;
            itemsListToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.ItemList;
            itemsListToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            itemsListToolStripMenuItem.Name = "itemsListToolStripMenuItem";
            itemsListToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            itemsListToolStripMenuItem.TagImage = null;
            itemsListToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            itemsListToolStripMenuItem.Text = "Items &List";
            itemsListToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            receiveItemsToolStripMenuItem.EntityInfoEntityId = null;
            receiveItemsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            receiveItemsToolStripMenuItem.EntityInfoType = null;
            receiveItemsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.ReceiveItems;
            receiveItemsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            receiveItemsToolStripMenuItem.Name = "receiveItemsToolStripMenuItem";
            receiveItemsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            receiveItemsToolStripMenuItem.TagImage = null;
            receiveItemsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            receiveItemsToolStripMenuItem.Text = "&Receive Items";
            receiveItemsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            customListsToolStripMenuItem.EntityInfoEntityId = null;
            customListsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            customListsToolStripMenuItem.EntityInfoType = null;
            customListsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.CustomListMaintenance;
            customListsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            customListsToolStripMenuItem.Name = "customListsToolStripMenuItem";
            customListsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            customListsToolStripMenuItem.TagImage = null;
            customListsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            customListsToolStripMenuItem.Text = "C&ustom Lists";
            customListsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            adjustInventoryToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.AddNew;
            adjustInventoryToolStripMenuItem.EntityInfoEntityId = null;
            adjustInventoryToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            adjustInventoryToolStripMenuItem.EntityInfoType = null;
            adjustInventoryToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.AdjustInventory;
            adjustInventoryToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            adjustInventoryToolStripMenuItem.Name = "adjustInventoryToolStripMenuItem";
            adjustInventoryToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            adjustInventoryToolStripMenuItem.TagImage = null;
            adjustInventoryToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            adjustInventoryToolStripMenuItem.Text = "A&djust Inventory";
            adjustInventoryToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            buildItemsToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.AddNew;
            buildItemsToolStripMenuItem.EntityInfoEntityId = null;
            buildItemsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            buildItemsToolStripMenuItem.EntityInfoType = null;
            buildItemsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.BuildItems;
            buildItemsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            buildItemsToolStripMenuItem.Name = "buildItemsToolStripMenuItem";
            buildItemsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            buildItemsToolStripMenuItem.TagImage = null;
            buildItemsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            buildItemsToolStripMenuItem.Text = "&Build Items";
            buildItemsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            autoBuildItemsToolStripMenuItem.EntityInfoEntityId = null;
            autoBuildItemsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            autoBuildItemsToolStripMenuItem.EntityInfoType = null;
            autoBuildItemsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.AutoBuildItems;
            autoBuildItemsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            autoBuildItemsToolStripMenuItem.Name = "autoBuildItemsToolStripMenuItem";
            autoBuildItemsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            autoBuildItemsToolStripMenuItem.TagImage = null;
            autoBuildItemsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            autoBuildItemsToolStripMenuItem.Text = "&Auto-Build Items";
            autoBuildItemsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            setItemPricesToolStripMenuItem.EntityInfoEntityId = null;
            setItemPricesToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            setItemPricesToolStripMenuItem.EntityInfoType = null;
            setItemPricesToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.SetItemPrices;
            setItemPricesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            setItemPricesToolStripMenuItem.Name = "setItemPricesToolStripMenuItem";
            setItemPricesToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            setItemPricesToolStripMenuItem.TagImage = null;
            setItemPricesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            setItemPricesToolStripMenuItem.Text = "Set Item &Prices";
            setItemPricesToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            countInventoryToolStripMenuItem.EntityInfoEntityId = null;
            countInventoryToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            countInventoryToolStripMenuItem.EntityInfoType = null;
            countInventoryToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.CountInventory;
            countInventoryToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            countInventoryToolStripMenuItem.Name = "countInventoryToolStripMenuItem";
            countInventoryToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            countInventoryToolStripMenuItem.TagImage = null;
            countInventoryToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            countInventoryToolStripMenuItem.Text = "Cou&nt Inventory";
            countInventoryToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            locationsListToolStripMenuItem.EntityInfoEntityId = null;
            locationsListToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            locationsListToolStripMenuItem.EntityInfoType = null;
            locationsListToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.WareHouseLocationView;
            locationsListToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            locationsListToolStripMenuItem.Name = "locationsListToolStripMenuItem";
            locationsListToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            locationsListToolStripMenuItem.TagImage = null;
            locationsListToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            locationsListToolStripMenuItem.Text = "&Locations List";
            locationsListToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            moveItemsToolStripMenuItem.EntityInfoEntityId = null;
            moveItemsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            moveItemsToolStripMenuItem.EntityInfoType = null;
            moveItemsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.MoveItems;
            moveItemsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            moveItemsToolStripMenuItem.Name = "moveItemsToolStripMenuItem";
            moveItemsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            moveItemsToolStripMenuItem.TagImage = null;
            moveItemsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            moveItemsToolStripMenuItem.Text = "&Move Items";
            moveItemsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            tssInventory1.Name = "tssInventory1";
            tssInventory1.Size = new System.Drawing.Size(216, 6);
            transactionJournalToolStripMenuItem.DataBindings.Add(new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TransactionJournalInventoryEntityInfoParameters", true));
            transactionJournalToolStripMenuItem.EntityInfoEntityId = null;
            transactionJournalToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            transactionJournalToolStripMenuItem.EntityInfoType = null;
            transactionJournalToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.TransactionJournalView;
            transactionJournalToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            transactionJournalToolStripMenuItem.Name = "transactionJournalToolStripMenuItem";
            transactionJournalToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            transactionJournalToolStripMenuItem.TagImage = null;
            transactionJournalToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            transactionJournalToolStripMenuItem.Text = "Transaction &Journal";
            transactionJournalToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            itemsRegisterToolStripMenuItem.EntityInfoEntityId = null;
            itemsRegisterToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            itemsRegisterToolStripMenuItem.EntityInfoType = null;
            itemsRegisterToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.InventoryRegisterView;
            itemsRegisterToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            itemsRegisterToolStripMenuItem.Name = "itemsRegisterToolStripMenuItem";
            itemsRegisterToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            itemsRegisterToolStripMenuItem.TagImage = null;
            itemsRegisterToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            itemsRegisterToolStripMenuItem.Text = "Items Re&gister";
            itemsRegisterToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            tssInventory2.Name = "tssInventory2";
            tssInventory2.Size = new System.Drawing.Size(216, 6);
            mPoweredServicesCentreInventoryToolStripMenuItem.EntityInfoEntityId = null;
            mPoweredServicesCentreInventoryToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            mPoweredServicesCentreInventoryToolStripMenuItem.EntityInfoType = null;
            mPoweredServicesCentreInventoryToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.MPowerServicesCentreControl;
            mPoweredServicesCentreInventoryToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            mPoweredServicesCentreInventoryToolStripMenuItem.Name = "mPoweredServicesCentreInventoryToolStripMenuItem";
            mPoweredServicesCentreInventoryToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            mPoweredServicesCentreInventoryToolStripMenuItem.TagImage = null;
            mPoweredServicesCentreInventoryToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            mPoweredServicesCentreInventoryToolStripMenuItem.Text = "M-P&owered Services Centre";
            mPoweredServicesCentreInventoryToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            tssInventory3.Name = "tssInventory3";
            tssInventory3.Size = new System.Drawing.Size(216, 6);
            toDoListInventoryToolStripMenuItem.DataBindings.Add(new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TodoListInventoryLaunchEntityInfoParameters", true));
            toDoListInventoryToolStripMenuItem.EntityInfoEntityId = null;
            toDoListInventoryToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            toDoListInventoryToolStripMenuItem.EntityInfoType = null;
            toDoListInventoryToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.ToDoList;
            toDoListInventoryToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            toDoListInventoryToolStripMenuItem.Name = "toDoListInventoryToolStripMenuItem";
            toDoListInventoryToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            toDoListInventoryToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            toDoListInventoryToolStripMenuItem.TagImage = null;
            toDoListInventoryToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            toDoListInventoryToolStripMenuItem.Text = "&To Do List";
            toDoListInventoryToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            findTransactionsInventoryToolStripMenuItem.DataBindings.Add(new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "FindTransactionsInventoryLaunchEntityInfoParameters", true));
            findTransactionsInventoryToolStripMenuItem.EntityInfoEntityId = null;
            findTransactionsInventoryToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            findTransactionsInventoryToolStripMenuItem.EntityInfoType = null;
            findTransactionsInventoryToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.FindTransactions;
            findTransactionsInventoryToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            findTransactionsInventoryToolStripMenuItem.Name = "findTransactionsInventoryToolStripMenuItem";
            findTransactionsInventoryToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            findTransactionsInventoryToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            findTransactionsInventoryToolStripMenuItem.TagImage = null;
            findTransactionsInventoryToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            findTransactionsInventoryToolStripMenuItem.Text = "&Find Transactions";
            findTransactionsInventoryToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            cardFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            commandCentreCardFileToolStripMenuItem,
            cardsListToolStripMenuItem,
            customListsCardFileToolStripMenuItem,
            contactLogToolStripMenuItem,
            identifiersToolStripMenuItem,
            tssCardFile1,
            printMailingLabelsToolStripMenuItem,
            createPersonalisedLettersToolStripMenuItem,
            tssCardFile2,
            mPoweredServicesCentreCardFileToolStripMenuItem,
            tssCardFile3,
            toDoListCardFileToolStripMenuItem,
            findTransactionsCardFileToolStripMenuItem});
            cardFileToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            cardFileToolStripMenuItem.Name = "cardFileToolStripMenuItem";
            cardFileToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            cardFileToolStripMenuItem.TagImage = null;
            cardFileToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            cardFileToolStripMenuItem.Text = "Card &File";
            commandCentreCardFileToolStripMenuItem.DataBindings.Add(new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "CommandCentreCardFileLaunchEntityInfoParameters", true));
            commandCentreCardFileToolStripMenuItem.EntityInfoEntityId = null;
            commandCentreCardFileToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            commandCentreCardFileToolStripMenuItem.EntityInfoType = null;
            commandCentreCardFileToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.InventoryControl;
            commandCentreCardFileToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            commandCentreCardFileToolStripMenuItem.Name = "commandCentreCardFileToolStripMenuItem";
            commandCentreCardFileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D8;
            commandCentreCardFileToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            commandCentreCardFileToolStripMenuItem.TagImage = null;
            commandCentreCardFileToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            commandCentreCardFileToolStripMenuItem.Text = "&Command Centre";
            commandCentreCardFileToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            cardsListToolStripMenuItem.EntityInfoEntityId = null;
            cardsListToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            cardsListToolStripMenuItem.EntityInfoType = null;
            cardsListToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.CardList;
            cardsListToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            cardsListToolStripMenuItem.Name = "cardsListToolStripMenuItem";
            cardsListToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            cardsListToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            cardsListToolStripMenuItem.TagImage = null;
            cardsListToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            cardsListToolStripMenuItem.Text = "C&ards List";
            cardsListToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            customListsCardFileToolStripMenuItem.EntityInfoEntityId = null;
            customListsCardFileToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            customListsCardFileToolStripMenuItem.EntityInfoType = null;
            customListsCardFileToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.CustomListMaintenance;
            customListsCardFileToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            customListsCardFileToolStripMenuItem.Name = "customListsCardFileToolStripMenuItem";
            customListsCardFileToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            customListsCardFileToolStripMenuItem.TagImage = null;
            customListsCardFileToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            customListsCardFileToolStripMenuItem.Text = "C&ustom Lists";
            customListsCardFileToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            contactLogToolStripMenuItem.EntityInfoEntityId = null;
            contactLogToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            contactLogToolStripMenuItem.EntityInfoType = null;
            contactLogToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.ContactLogTabView;
            contactLogToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            contactLogToolStripMenuItem.Name = "contactLogToolStripMenuItem";
            contactLogToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            contactLogToolStripMenuItem.TagImage = null;
            contactLogToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            contactLogToolStripMenuItem.Text = "Contact &Log";
            contactLogToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            identifiersToolStripMenuItem.EntityInfoEntityId = null;
            identifiersToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            identifiersToolStripMenuItem.EntityInfoType = null;
            identifiersToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.IdentifiersView;
            identifiersToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            identifiersToolStripMenuItem.Name = "identifiersToolStripMenuItem";
            identifiersToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            identifiersToolStripMenuItem.TagImage = null;
            identifiersToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            identifiersToolStripMenuItem.Text = "I&dentifiers";
            identifiersToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            tssCardFile1.Name = "tssCardFile1";
            tssCardFile1.Size = new System.Drawing.Size(216, 6);
            printMailingLabelsToolStripMenuItem.EntityInfoEntityId = null;
            printMailingLabelsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            printMailingLabelsToolStripMenuItem.EntityInfoType = null;
            printMailingLabelsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.PrintMailingLabels;
            printMailingLabelsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            printMailingLabelsToolStripMenuItem.Name = "printMailingLabelsToolStripMenuItem";
            printMailingLabelsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            printMailingLabelsToolStripMenuItem.TagImage = null;
            printMailingLabelsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            printMailingLabelsToolStripMenuItem.Text = "Print &Mailing Labels";
            printMailingLabelsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            createPersonalisedLettersToolStripMenuItem.EntityInfoEntityId = null;
            createPersonalisedLettersToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            createPersonalisedLettersToolStripMenuItem.EntityInfoType = null;
            createPersonalisedLettersToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.CreatePersonalisedLetters;
            createPersonalisedLettersToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            createPersonalisedLettersToolStripMenuItem.Name = "createPersonalisedLettersToolStripMenuItem";
            createPersonalisedLettersToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            createPersonalisedLettersToolStripMenuItem.TagImage = null;
            createPersonalisedLettersToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            createPersonalisedLettersToolStripMenuItem.Text = "Create &Personalised Letters";
            createPersonalisedLettersToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            tssCardFile2.Name = "tssCardFile2";
            tssCardFile2.Size = new System.Drawing.Size(216, 6);
            mPoweredServicesCentreCardFileToolStripMenuItem.EntityInfoEntityId = null;
            mPoweredServicesCentreCardFileToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            mPoweredServicesCentreCardFileToolStripMenuItem.EntityInfoType = null;
            mPoweredServicesCentreCardFileToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.MPowerServicesCentreControl;
            mPoweredServicesCentreCardFileToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            mPoweredServicesCentreCardFileToolStripMenuItem.Name = "mPoweredServicesCentreCardFileToolStripMenuItem";
            mPoweredServicesCentreCardFileToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            mPoweredServicesCentreCardFileToolStripMenuItem.TagImage = null;
            mPoweredServicesCentreCardFileToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            mPoweredServicesCentreCardFileToolStripMenuItem.Text = "M-P&owered Services Centre";
            mPoweredServicesCentreCardFileToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            tssCardFile3.Name = "tssCardFile3";
            tssCardFile3.Size = new System.Drawing.Size(216, 6);
            toDoListCardFileToolStripMenuItem.DataBindings.Add(new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TodoListCardFileLaunchEntityInfoParameters", true));
            toDoListCardFileToolStripMenuItem.EntityInfoEntityId = null;
            toDoListCardFileToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            toDoListCardFileToolStripMenuItem.EntityInfoType = null;
            toDoListCardFileToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.ToDoList;
            toDoListCardFileToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            toDoListCardFileToolStripMenuItem.Name = "toDoListCardFileToolStripMenuItem";
            toDoListCardFileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            toDoListCardFileToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            toDoListCardFileToolStripMenuItem.TagImage = null;
            toDoListCardFileToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            toDoListCardFileToolStripMenuItem.Text = "&To Do List";
            toDoListCardFileToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            findTransactionsCardFileToolStripMenuItem.DataBindings.Add(new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "FindTransactionsCardFileLaunchEntityInfoParameters", true));
            findTransactionsCardFileToolStripMenuItem.EntityInfoEntityId = null;
            findTransactionsCardFileToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            findTransactionsCardFileToolStripMenuItem.EntityInfoType = null;
            findTransactionsCardFileToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.FindTransactions;
            findTransactionsCardFileToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            findTransactionsCardFileToolStripMenuItem.Name = "findTransactionsCardFileToolStripMenuItem";
            findTransactionsCardFileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            findTransactionsCardFileToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            findTransactionsCardFileToolStripMenuItem.TagImage = null;
            findTransactionsCardFileToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            findTransactionsCardFileToolStripMenuItem.Text = "&Find Transactions";
            findTransactionsCardFileToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            setupMenuStrip.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._viewModelBindingSource, "HasOpenCompanyFile", true));
            setupMenuStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            setupMenuStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            easySetupAssistantToolStripMenuItem,
            balancesToolStripMenuItem,
            linkedAccountsToolStripMenuItem,
            profitSplitToolStripMenuItem,
            UsersToolStripMenuItem,
            preferencesToolStripMenuItem,
            tssSetup1,
            manageBankFeedsMenuItem,
            importBankTrxMenuItem,
            tssSetup2,
            customiseFormsToolStripMenuItem,
            exportCustomFormsToolStripMenuItem,
            importCustomFormsToolStripMenuItem,
            tssSetup3,
            companyInformationToolStripMenuItem,
            businessCalendarToolStripMenuItem,
            tssSetup5,
            salesNumberingToolStripMenuItem,
            tssSetup4,
            generalPayrollInfoToolStripMenuItem});
            setupMenuStrip.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            setupMenuStrip.Name = "setupMenuStrip";
            setupMenuStrip.Size = new System.Drawing.Size(49, 20);
            setupMenuStrip.TagImage = null;
            setupMenuStrip.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            setupMenuStrip.Text = "&Setup";
            easySetupAssistantToolStripMenuItem.EntityInfoEntityId = null;
            easySetupAssistantToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            easySetupAssistantToolStripMenuItem.EntityInfoType = null;
            easySetupAssistantToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.ClassicSetupWizard;
            easySetupAssistantToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            easySetupAssistantToolStripMenuItem.Name = "easySetupAssistantToolStripMenuItem";
            easySetupAssistantToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            easySetupAssistantToolStripMenuItem.TagImage = null;
            easySetupAssistantToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            easySetupAssistantToolStripMenuItem.Text = "&Easy Setup Assistant";
            easySetupAssistantToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            balancesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            accountOpeningBalancesToolStripMenuItem,
            jobOpeningBalancesToolStripMenuItem,
            customerBalancesToolStripMenuItem,
            supplierBalancesToolStripMenuItem});
            balancesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            balancesToolStripMenuItem.Name = "balancesToolStripMenuItem";
            balancesToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            balancesToolStripMenuItem.TagImage = null;
            balancesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            balancesToolStripMenuItem.Text = "B&alances";
            accountOpeningBalancesToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Unspecified;
            accountOpeningBalancesToolStripMenuItem.EntityInfoEntityId = null;
            accountOpeningBalancesToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            accountOpeningBalancesToolStripMenuItem.EntityInfoType = null;
            accountOpeningBalancesToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.AccountBalances;
            accountOpeningBalancesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            accountOpeningBalancesToolStripMenuItem.Name = "accountOpeningBalancesToolStripMenuItem";
            accountOpeningBalancesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            accountOpeningBalancesToolStripMenuItem.TagImage = null;
            accountOpeningBalancesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            accountOpeningBalancesToolStripMenuItem.Text = "&Account Opening Balances";
            accountOpeningBalancesToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            jobOpeningBalancesToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Unspecified;
            jobOpeningBalancesToolStripMenuItem.EntityInfoEntityId = null;
            jobOpeningBalancesToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            jobOpeningBalancesToolStripMenuItem.EntityInfoType = null;
            jobOpeningBalancesToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.JobBalancesView;
            jobOpeningBalancesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            jobOpeningBalancesToolStripMenuItem.Name = "jobOpeningBalancesToolStripMenuItem";
            jobOpeningBalancesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            jobOpeningBalancesToolStripMenuItem.TagImage = null;
            jobOpeningBalancesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            jobOpeningBalancesToolStripMenuItem.Text = "&Job Opening Balances";
            jobOpeningBalancesToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            customerBalancesToolStripMenuItem.EntityInfoEntityId = null;
            customerBalancesToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            customerBalancesToolStripMenuItem.EntityInfoType = null;
            customerBalancesToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.CustomerBalancesView;
            customerBalancesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            customerBalancesToolStripMenuItem.Name = "customerBalancesToolStripMenuItem";
            customerBalancesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            customerBalancesToolStripMenuItem.TagImage = null;
            customerBalancesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            customerBalancesToolStripMenuItem.Text = "&Customer Balances";
            customerBalancesToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            supplierBalancesToolStripMenuItem.EntityInfoEntityId = null;
            supplierBalancesToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            supplierBalancesToolStripMenuItem.EntityInfoType = null;
            supplierBalancesToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.SupplierBalancesView;
            supplierBalancesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            supplierBalancesToolStripMenuItem.Name = "supplierBalancesToolStripMenuItem";
            supplierBalancesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            supplierBalancesToolStripMenuItem.TagImage = null;
            supplierBalancesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            supplierBalancesToolStripMenuItem.Text = "&Supplier Balances";
            supplierBalancesToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            linkedAccountsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            accountsBankingAccountsToolStripMenuItem,
            salesAccountsToolStripMenuItem,
            purchasesAccountsToolStripMenuItem,
            payrollAccountsToolStripMenuItem});
            linkedAccountsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            linkedAccountsToolStripMenuItem.Name = "linkedAccountsToolStripMenuItem";
            linkedAccountsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            linkedAccountsToolStripMenuItem.TagImage = null;
            linkedAccountsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            linkedAccountsToolStripMenuItem.Text = "&Linked Accounts";
            accountsBankingAccountsToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Unspecified;
            accountsBankingAccountsToolStripMenuItem.EntityInfoEntityId = null;
            accountsBankingAccountsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            accountsBankingAccountsToolStripMenuItem.EntityInfoType = null;
            accountsBankingAccountsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.BankingLinkedAccountsView;
            accountsBankingAccountsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            accountsBankingAccountsToolStripMenuItem.LoadAsModal = true;
            accountsBankingAccountsToolStripMenuItem.Name = "accountsBankingAccountsToolStripMenuItem";
            accountsBankingAccountsToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            accountsBankingAccountsToolStripMenuItem.TagImage = null;
            accountsBankingAccountsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            accountsBankingAccountsToolStripMenuItem.Text = "Accounts && Bankin&g Accounts";
            accountsBankingAccountsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            salesAccountsToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Unspecified;
            salesAccountsToolStripMenuItem.EntityInfoEntityId = null;
            salesAccountsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            salesAccountsToolStripMenuItem.EntityInfoType = null;
            salesAccountsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.SalesLinkedAccountsView;
            salesAccountsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            salesAccountsToolStripMenuItem.LoadAsModal = true;
            salesAccountsToolStripMenuItem.Name = "salesAccountsToolStripMenuItem";
            salesAccountsToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            salesAccountsToolStripMenuItem.TagImage = null;
            salesAccountsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            salesAccountsToolStripMenuItem.Text = "&Sales Accounts";
            salesAccountsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            purchasesAccountsToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Unspecified;
            purchasesAccountsToolStripMenuItem.EntityInfoEntityId = null;
            purchasesAccountsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            purchasesAccountsToolStripMenuItem.EntityInfoType = null;
            purchasesAccountsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.PurchasesLinkedAccountsView;
            purchasesAccountsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            purchasesAccountsToolStripMenuItem.LoadAsModal = true;
            purchasesAccountsToolStripMenuItem.Name = "purchasesAccountsToolStripMenuItem";
            purchasesAccountsToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            purchasesAccountsToolStripMenuItem.TagImage = null;
            purchasesAccountsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            purchasesAccountsToolStripMenuItem.Text = "&Purchases Accounts";
            purchasesAccountsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            payrollAccountsToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Unspecified;
            payrollAccountsToolStripMenuItem.EntityInfoEntityId = null;
            payrollAccountsToolStripMenuItem.EntityInfoParameters = ((object[])(null));
            payrollAccountsToolStripMenuItem.EntityInfoType = null;
            payrollAccountsToolStripMenuItem.FormTypeId = VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollLinkedAccountsView;
            payrollAccountsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.System;
            payrollAccountsToolStripMenuItem.LoadAsModal = true;
            payrollAccountsToolStripMenuItem.Name = "payrollAccountsToolStripMenuItem";
            payrollAccountsToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            payrollAccountsToolStripMenuItem.TagImage = null;
            payrollAccountsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.Default;
            payrollAccountsToolStripMenuItem.Text = "P&ayroll Accounts";
            payrollAccountsToolStripMenuItem.Click += new System.EventHandler(screenLaunchMenuItem_Click);
            profitSplitToolStripMenuItem.EntityInfoEntityId = null;
            profitSplitToolStripMenuItem.EntityInfoParameters = ((object[])(null));
        }
    }
}
