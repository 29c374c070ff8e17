using System.Drawing;
using System.Windows.Forms;

namespace Support
{
    internal partial class TextInputForm
    {
        /// <summary>
        /// Builds the dialog: a title and description at the top, name, type, unit, value and note
        /// labels, the content box, a help link and the OK button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new Label();
            this.DescriptionLabel = new Label();
            this.NameLabel = new Label();
            this.TypeLabel = new Label();
            this.UnitLabel = new Label();
            this.ValueLabel = new Label();
            this.ContentBox = new TextBox();
            this.NoteLabel = new Label();
            this.HelpLink = new LinkLabel();
            this.ConfirmButton = new Button();
            this.SuspendLayout();

            this.TitleLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.TitleLabel.SetBounds(12, 9, 360, 20);
            this.DescriptionLabel.SetBounds(12, 32, 360, 32);
            this.NameLabel.SetBounds(12, 70, 170, 20);
            this.TypeLabel.SetBounds(190, 70, 100, 20);
            this.UnitLabel.SetBounds(296, 70, 76, 20);
            this.ValueLabel.SetBounds(12, 94, 360, 20);
            this.ValueLabel.Text = "Value:";
            this.ContentBox.SetBounds(12, 116, 360, 20);
            this.ContentBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.NoteLabel.SetBounds(12, 142, 360, 20);
            this.HelpLink.SetBounds(12, 172, 200, 20);
            this.ConfirmButton.SetBounds(297, 168, 75, 23);
            this.ConfirmButton.Text = "OK";
            this.ConfirmButton.DialogResult = DialogResult.OK;
            this.ConfirmButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.AcceptButton = this.ConfirmButton;
            this.ClientSize = new Size(384, 203);
            this.Controls.AddRange(new Control[] {
                this.TitleLabel, this.DescriptionLabel, this.NameLabel, this.TypeLabel, this.UnitLabel,
                this.ValueLabel, this.ContentBox, this.NoteLabel, this.HelpLink, this.ConfirmButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A new licence provider for the document.
        /// </summary>
        private ActivationLicenseProvider CreateDocument()
        {
            return new ActivationLicenseProvider();
        }
    }
}
