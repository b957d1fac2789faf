/*
 * Main window menu handlers open modal child dialogs (saving data, exporting list items, Office
 * 365 export, Gmail migration, login) and web pages. Before each dialog is shown, the form hands
 * it references to its own shared state, such as the temp path, tree view, folder list, source
 * file data and destination store name. Each dialog also gets a close callback on this form.
 * ShowDialog blocks until the dialog closes, so that callback runs before the menu handler
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Security.Cryptography;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using Aspose.Email;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage;
using System.Windows.Forms.VisualStyles;
using Microsoft.Exchange.WebServices.Data;

namespace RaldaZo
{
    public partial class Form1 : Form
    {
        #region "Action"
        /// <summary>
        /// Opens the about address from pd, the same target as the support item below.
        /// Process.Start passes it to the shell, which opens it in the default handler.
        /// </summary>
        private void deletingFilesToolStripMenuItem_Click(object sender, EventArgs e){ System.Diagnostics.Process.Start(pd.pd_about_url); }

        private void saveDataToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            // Any exception while building or showing the dialog is shown in a message box titled
            // with pd.pd_title instead of propagating.
            try
            {
                SaveData f = new SaveData();
                f.Owner = this;
                f.tempPath = tempPath;
                f.treeView = treeView1;
                f.SoftwareAs = SoftwareAs;
                f.SourceFilePath = SourceOSTPath;
                f.FolderList = FolderList;
                f.pd = pd;
                f.sourceFileListData = sourceFileListData;
                f.DestinationStoreName = DestinationStoreName;
                f.StartPosition = FormStartPosition.CenterParent;
                // The callback is attached before ShowDialog so that f_FormClosed runs as the
                // dialog closes. It runs while this handler is still waiting on ShowDialog.
                f.FormClosed += delegate { f_FormClosed(); };
                f.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, pd.pd_title); }
        }

        private void buyNowToolStripMenuItem_Click(object sender, EventArgs e){ System.Diagnostics.Process.Start(pd.pd_buyurl); }
        private void supportCenterToolStripMenuItem_Click(object sender, EventArgs e) { System.Diagnostics.Process.Start(pd.pd_support_url); }
        /// <summary>
        /// Passing null sender and args works because the export handler never reads either
        /// parameter.
        /// </summary>
        private void searchToolsToolStripMenuItem_Click(object sender, EventArgs e){ exportMailItemsToolStripMenuItem_Click(null, null); }
        /// <summary>
        /// Reuses the save handler with nulls; that handler ignores both parameters.
        /// </summary>
        private void saveChangedFilesToolStripMenuItem_Click(object sender, EventArgs e){ saveDataToolStripMenuItem_Click(null, null); }
        private void closeToolStripMenuItem_Click(object sender, EventArgs e){ Close(); }

        private void supportToolStripMenuItem_Click(object sender, EventArgs e) { System.Diagnostics.Process.Start(pd.pd_about_url); }
        private void buyNowToolStripMenuItem1_Click(object sender, EventArgs e) { System.Diagnostics.Process.Start(pd.pd_buyurl); }
        private void helpToolStripMenuItem_Click(object sender, EventArgs e) { System.Diagnostics.Process.Start(pd.pd_helpurl); }
        #endregion

        private void exportMailItemsToolStripMenuItem_Click(object sender, EventArgs e) {
            // With no rows in objectListView1 there is nothing to export, so no dialog opens and
            // the click does nothing.
            if (objectListView1.Items.Count != 0)
            {
                RightExportItems f = new RightExportItems();
                f.Owner = this;
                f.tempPath = tempPath;
                f.folderClass = folderClass;
                f.SoftwareAs = SoftwareAs;
                f.SourceOSTPath = SourceOSTPath;
                // The dialog gets the live list view and message list, not copies, so it can read
                // what the user selected here.
                f.objectListView1 = objectListView1;
                f.tempMessageList = tempMessageList;
                f.pd = pd;
                f.SelectedFolder = SelectedFolder;
                f.DestinationStoreName = DestinationStoreName;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.FormClosed += delegate { f_FormEXportItemsClosed(); };
                f.ShowDialog();
            }            
        }

        /// <summary>
        /// Shows the Office 365 login dialog modally; every call opens a new dialog.
        /// </summary>
        private void LoginOffice365()
        {
            LoginOffice365 login = new LoginOffice365();
            login.Owner = this;
            login.SERVER = "Live.com";
            login.StartPosition = FormStartPosition.CenterScreen;
            // The close handler is attached before ShowDialog so it runs when the login dialog
            // closes, before this method returns.
            login.FormClosed += f_FormClosedLogin;
            login.ShowDialog();
        }

        private void exportOffice365ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty tree means no source has been loaded, so the export is skipped
                // silently.
                if (this.treeView1.Nodes.Count == 0)
                {
                    return;
                }

                // The login dialog is shown only when connecting_thread is false. An existing
                // connection reuses exchange_client without asking again.
                if (!connecting_thread)
                {
                    LoginOffice365();
                }

                // The flag is read again after the modal login has closed. If it is still false,
                // the export stops without opening the Office 365 dialog.
                if (!connecting_thread)
                {
                    return;
                }

                Office365 f = new Office365();
                f.Owner = this;
                f.tempPath = tempPath;
                f.treeView = treeView1;
                f.SoftwareAs = SoftwareAs;
                f.FolderList = FolderList;
                // The current client and connection flag are handed over as they are at this
                // point, so the dialog works with the connection made above.
                f.exservices = exchange_client;
                f.connecting_thread = connecting_thread;
                f.MailBoxList = MailBoxList;
                f.username = defaultusername;
                f.usertype = usertype;
                f.pd = pd;
                f.Plan = lc.Plan;
                f.sourceFileListData = sourceFileListData;
                f.DestinationStoreName = DestinationStoreName;
                f.StartPosition = FormStartPosition.CenterParent;
                f.FormClosed += delegate { f_FormClosedOffice365(); };
                f.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, pd.pd_title); }
        }

        private void bUY_NOW_FORNEW_VERSION_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(pd.pd_buyurl);
        }

        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            visitedFilter = true;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a No answer cancels the close. Yes lets the form close, and this handler puts
            // no other condition on it.
            if (MessageBox.Show("After exit, you need to convert again PST file. Are you sure you want to exit?", pd.pd_title, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckedEventArgs e)
        {
            
        }

        private void gmailMigrationProcessToolStripMenuItem_Click(object sender, EventArgs e)
        { 
                try
            {
                // As with the Office 365 export, an empty tree ends the handler. Unlike that
                // export, no login step comes first.
                if (this.treeView1.Nodes.Count == 0)
                {
                    return;
                }

                GMailMigration f = new GMailMigration();
                f.Owner = this;
                f.tempPath = tempPath;
                f.treeView = treeView1;
                f.SoftwareAs = SoftwareAs;
                f.FolderList = FolderList;
                f.pd = pd;
                f.Plan = lc.Plan;
                f.sourceFileListData = sourceFileListData;
                f.DestinationStoreName =DestinationStoreName;
                f.StartPosition = FormStartPosition.CenterParent;
                f.FormClosed += delegate { f_FormClosedgmailmigration(); };
                f.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, pd.pd_title); }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization. The
            // null check covers a form that never had designer components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
