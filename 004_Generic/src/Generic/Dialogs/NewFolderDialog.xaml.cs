/*
 * A dialog for creating or editing a folder, working on a Folder that the caller sets as
 * DataContext. The parameterless constructor is for a new folder. The FsItem constructor switches
 * the captions to editing text, and Init must then be called after DataContext is set, to copy the
 * existing folder's name and description into it. Result is true only after a valid Add.
 */
using System;
using System.Windows;
using System.Windows.Media;
using dbcontext;
using dbcontext.Local;
using dbcontext.Local.FS;

namespace Generic.Dialogs
{
    /// <summary>
    /// Interaction logic for NewFolderDialog.xaml
    /// </summary>
    public partial class NewFolderDialog : Window
    {
        public NewFolderDialog()
        {
            InitializeComponent();
            txt_name.Focus();
        }

        public NewFolderDialog(FsItem item)
        {
            InitializeComponent();
            Item = item;
            txtCaption.Text = Localization.LocalizationManager.Str("EDITING_TEXT");
            btn_AddText.Text = Localization.LocalizationManager.Str("EDIT_TEXT");
        }

        #region Variables

        /// <summary>
        /// Set only by the editing constructor, and its Tag must be a Folder.
        /// </summary>
        FsItem Item;

        #endregion Variables

        #region Properties

        public void Init()
        {
            // Init needs Item, so it cannot work after the parameterless constructor.
            Folder f = (Folder)Item.Tag;
            Folder trg = (Folder)this.DataContext;
            var description = f.Description;
            // A missing description becomes an empty string on the edited copy.
            trg.Description = description ?? "";
            txt_name.Focus();
            trg.Name = f.Name;
        }

        #region Button Actions

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                Result = true;
                this.Close();
            }
        }

        public bool Result { set; get; }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            CloseDialog();
        }

        #endregion Button Actions

        private bool Validate()
        {
            bool result = true;
            // Name and description are both required. Each empty field turns yellow, and both are
            // checked before the method returns.
            if (String.IsNullOrEmpty(txt_name.Text))
            {
                borderName.Background = new SolidColorBrush(Colors.Yellow);
                result = false;
            }
            else
            {
                borderName.Background = new SolidColorBrush(Colors.White);
            }

            if (String.IsNullOrEmpty(txt_Description.Text))
            {
                borderDescription.Background = new SolidColorBrush(Colors.Yellow);
                result = false;
            }
            else
            {
                borderDescription.Background = new SolidColorBrush(Colors.White);
            }

            return result;
        }

        private void CloseDialog()
        {
            Result = false;
            this.Close();
        }

        #endregion Methods
    }
}
