using System;
using System.Windows.Forms;

namespace Support
{
    internal partial class TextInputForm : Form
    {
        protected Button ConfirmButton;
        protected Label TitleLabel;
        protected Label DescriptionLabel;
        protected LinkLabel HelpLink;
        protected Label NameLabel;
        protected TextBox ContentBox;
        protected Label ValueLabel;
        protected Label TypeLabel;
        protected Label UnitLabel;
        protected Label NoteLabel;
        private Localizer localizer;
        private System.ComponentModel.Container components;
        private ActivationLicenseProvider document;
        private Type entityType;
        private string entityName;

        public TextInputForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created on first read when no document has been set; assigning null makes the next read
        /// create a new one.
        /// </summary>
        public ActivationLicenseProvider Document
        {
            get
            {
                if (this.document == null)
                {
                    this.document = CreateDocument();
                }
                return this.document;
            }
            set { this.document = value; }
        }

        public Type EntityType
        {
            get { return this.entityType; }
            set { this.entityType = value; }
        }

        public string EntityName
        {
            get { return this.entityName; }
            set { this.entityName = value; }
        }

        public Localizer Localizer
        {
            get { return this.localizer; }
        }

        /// <summary>
        /// Passes straight through to the content box, so it only works after InitializeComponent
        /// has created the controls.
        /// </summary>
        public bool Multiline
        {
            get { return this.ContentBox.Multiline; }
            set { this.ContentBox.Multiline = value; }
        }

        /// <summary>
        /// Only a disposing call releases the designer container; a finalizer call leaves it to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
