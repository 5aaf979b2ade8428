/*
 * Modal dialog that collects a new user's password (typed twice), a challenge question with its
 * answer, and a country, then exposes them through read-only properties once it closes. The caller
 * fills the two combo boxes with SetQuestions and SetCountries, may preselect entries through
 * QuestionID and CountryID, and sets UserID for display. Every text or selection change runs
 * fieldChanged, which enables Save only when the required inputs are present. btnSave_Click then
 * checks that the passwords match and have at least 8 characters, and keeps the dialog open if
 * they don't. When questions are set, the first entry is a local "preserve" choice that needs no
 * answer.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.ClientCommon.Properties;

namespace Lanvivio.Client.ClientCommon
{
	public class NewUserForm : System.Windows.Forms.Form
	{
        #region Fields

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelIDemail;
		private System.Windows.Forms.Label labelID;
		private System.Windows.Forms.Label labelNewPass;
		private System.Windows.Forms.Label labelConfirmPass;
		private System.Windows.Forms.Label labelPassInfo;
		private System.Windows.Forms.Label labelChallQuestion;
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Label labelAnswer;
		private System.Windows.Forms.TextBox textNewPass;
		private System.Windows.Forms.TextBox textConfirmPass;
		private System.Windows.Forms.ComboBox comboQuestion;
		private System.Windows.Forms.TextBox textAnswer;
		private System.Windows.Forms.Label labelCountry;
		private System.Windows.Forms.ComboBox comboCountry;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ErrorProvider errorProvider1;

        /// <summary>
        /// Placeholder question with Id "preserve" that SetQuestions inserts first. fieldChanged
        /// compares against this exact instance, so this object must be the one placed in the
        /// combo.
        /// </summary>
        private ChallengeQuestion m_preserveQuestion = new ChallengeQuestion();

        #endregion Fields

        #region Constructor

		public NewUserForm()
		{
			InitializeComponent();

		    // Points resource lookups at the thread's culture before NUV_PreserveQuestion is read
		    // below and before the captions are read in NewUserForm_Load.
		    Lanvivio.Client.ClientCommon.Properties.Resource.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;

            m_preserveQuestion.ChallengeQuestionId = "preserve";
            m_preserveQuestion.ChallengeQuestionText = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_PreserveQuestion;
		}

        #endregion Constructor

        #region Public Properties

		/// <summary>
		/// Write-only. It only changes the displayed identifier text and is never read back by the
		/// form.
		/// </summary>
		public string UserID
		{
			set{ this.labelID.Text = value; }
		}

		public string NewPassword
		{
			get{ return this.textNewPass.Text; }
		}

		public string ConfirmPassword
		{
			get{ return this.textConfirmPass.Text; }
		}

		/// <summary>
		/// Returns the selected question's Id, "preserve" for the placeholder, or an empty string
		/// when nothing is selected. The setter clears the selection first, so an unknown Id leaves
		/// no question chosen.
		/// </summary>
		public string QuestionID
		{
			get
			{
				ChallengeQuestion question = this.comboQuestion.SelectedItem as ChallengeQuestion;
				if( question != null )
					return question.ChallengeQuestionId;
				return string.Empty;
			}
			set
			{
				this.comboQuestion.SelectedItem = null;
				foreach( ChallengeQuestion question in this.comboQuestion.Items )
					if( question.ChallengeQuestionId == value )
					{
						this.comboQuestion.SelectedItem = question;
						break;
					}
			}
		}

		public string Answer
		{
			get{ return this.textAnswer.Text; }
		}

		/// <summary>
		/// Yields -1 when no country is selected. The setter picks the first item with a matching
		/// CountryId, or leaves the selection empty.
		/// </summary>
		public long CountryID
		{
			get
			{
				Country country = this.comboCountry.SelectedItem as Country;
				if( country != null )
					return country.CountryId;
				return -1;
			}
			set
			{
				this.comboCountry.SelectedItem = null;
				foreach( Country country in this.comboCountry.Items )
					if( country.CountryId == value )
					{
						this.comboCountry.SelectedItem = country;
						break;
					}
			}
		}

        #endregion Public Properties

        #region Instance Methods Open (Public/Protected)

        /// <summary>
        /// A null array leaves the current list untouched. Otherwise the list is rebuilt with the
        /// placeholder at index 0, so real questions start at index 1.
        /// </summary>
        public void SetQuestions( ChallengeQuestion[] questions )
		{
			if( questions == null )
				return;
            
			this.comboQuestion.Items.Clear();
			this.comboQuestion.Items.Add( this.m_preserveQuestion );
			foreach( var question in questions )
				this.comboQuestion.Items.Add( question );
		}

		
		/// <summary>
		/// Null leaves the existing countries in place. Otherwise the list is replaced, keeping the
		/// array's order.
		/// </summary>
		public void SetCountries( Country[] countries )
		{
			if( countries == null )
				return;
            
			this.comboCountry.Items.Clear();
			foreach( var country in countries )
                this.comboCountry.Items.Add( country );
		}

		/// <summary>
		/// Replaces the fixed captions with localized resource strings each time the form loads.
		/// </summary>
		private void NewUserForm_Load(object sender, System.EventArgs e)
		{
			this.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_Title;
			this.labelIDemail.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_IDEmail;
			this.labelNewPass.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_NewPass;
			this.labelConfirmPass.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_ConfirmPass;
			this.labelPassInfo.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_PassInfo;
			this.labelChallQuestion.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_ChallQuestion;
			this.labelQuestion.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_Question;
			this.labelAnswer.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_Answer;
			this.labelCountry.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_Country;
			this.btnSave.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_Save;
			this.btnCancel.Text = Lanvivio.Client.ClientCommon.Properties.Resource.NUV_Cancel;
		}

        #endregion Instance Methods Open (Public/Protected)

        #region Instance Methods Closed (Public/Protected)

        /// <summary>
        /// Shared by both password boxes, the answer box and both combos. Because &amp;&amp; binds
        /// tighter than ||, an empty answer only counts against the form when a real question is
        /// chosen. For example, with the placeholder selected, both passwords typed and a country
        /// chosen, Save is enabled even though the answer is empty.
        /// </summary>
        private void fieldChanged(object sender, System.EventArgs e)
		{
			bool invalid = string.IsNullOrEmpty(this.textNewPass.Text) ||
				string.IsNullOrEmpty(this.textConfirmPass.Text) ||
				this.comboQuestion.SelectedIndex < 0 ||
				this.comboCountry.SelectedIndex < 0 ||
				this.comboQuestion.SelectedItem != m_preserveQuestion &&
				string.IsNullOrEmpty(this.textAnswer.Text);

			this.btnSave.Enabled = !invalid;
		}
		
		/// <summary>
		/// Save carries DialogResult.OK, so the form would close after this click. Setting
		/// DialogResult to None keeps it open and shows the error beside the confirmation box.
		/// Example: two identical 6-character passwords pass the first check but fail the length
		/// check.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if( textConfirmPass.Text != textNewPass.Text )
			{
				this.errorProvider1.SetError(this.textConfirmPass, Lanvivio.Client.ClientCommon.Properties.Resource.NUV_PasswordMismatch );
				this.DialogResult = DialogResult.None;
				return;
			}
			if( textNewPass.Text.Length < 8 )
			{
				this.errorProvider1.SetError(this.textConfirmPass, Lanvivio.Client.ClientCommon.Properties.Resource.NUV_PasswordMinSize );
				this.DialogResult = DialogResult.None;
			}
		}


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the container that owns errorProvider1, then lets the base form finish
            // disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Instance Methods Closed (Public/Protected)

        #region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewUserForm));
			this.labelIDemail = new System.Windows.Forms.Label();
			this.labelID = new System.Windows.Forms.Label();
			this.labelNewPass = new System.Windows.Forms.Label();
			this.labelConfirmPass = new System.Windows.Forms.Label();
			this.labelPassInfo = new System.Windows.Forms.Label();
			this.labelChallQuestion = new System.Windows.Forms.Label();
			this.labelQuestion = new System.Windows.Forms.Label();
			this.labelAnswer = new System.Windows.Forms.Label();
			this.textNewPass = new System.Windows.Forms.TextBox();
			this.textConfirmPass = new System.Windows.Forms.TextBox();
			this.comboQuestion = new System.Windows.Forms.ComboBox();
			this.textAnswer = new System.Windows.Forms.TextBox();
			this.labelCountry = new System.Windows.Forms.Label();
			this.comboCountry = new System.Windows.Forms.ComboBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// labelIDemail
			// 
			this.labelIDemail.AutoSize = true;
			this.labelIDemail.Location = new System.Drawing.Point(15, 13);
			this.labelIDemail.Name = "labelIDemail";
			this.labelIDemail.Size = new System.Drawing.Size(50, 13);
			this.labelIDemail.TabIndex = 7;
			this.labelIDemail.Text = "ID/email:";
			// 
			// labelID
			// 
			this.labelID.AutoSize = true;
			this.labelID.Location = new System.Drawing.Point(80, 13);
			this.labelID.Name = "labelID";
			this.labelID.Size = new System.Drawing.Size(70, 13);
			this.labelID.TabIndex = 8;
			this.labelID.Text = "xxx.yyy.com";
			// 
			// labelNewPass
			// 
			this.labelNewPass.AutoSize = true;
			this.labelNewPass.Location = new System.Drawing.Point(15, 41);
			this.labelNewPass.Name = "labelNewPass";
			this.labelNewPass.Size = new System.Drawing.Size(81, 13);
			this.labelNewPass.TabIndex = 9;
			this.labelNewPass.Text = "New password:";
			// 
			// labelConfirmPass
			// 
			this.labelConfirmPass.AutoSize = true;
			this.labelConfirmPass.Location = new System.Drawing.Point(15, 69);
			this.labelConfirmPass.Name = "labelConfirmPass";
			this.labelConfirmPass.Size = new System.Drawing.Size(97, 13);
			this.labelConfirmPass.TabIndex = 10;
			this.labelConfirmPass.Text = "Confirm password:";
			// 
			// labelPassInfo
			// 
			this.labelPassInfo.Location = new System.Drawing.Point(15, 100);
			this.labelPassInfo.Name = "labelPassInfo";
			this.labelPassInfo.Size = new System.Drawing.Size(266, 112);
			this.labelPassInfo.TabIndex = 11;
			this.labelPassInfo.Text = resources.GetString("labelPassInfo.Text");
			// 
			// labelChallQuestion
			// 
			this.labelChallQuestion.AutoSize = true;
			this.labelChallQuestion.Location = new System.Drawing.Point(15, 237);
			this.labelChallQuestion.Name = "labelChallQuestion";
			this.labelChallQuestion.Size = new System.Drawing.Size(251, 13);
			this.labelChallQuestion.TabIndex = 12;
			this.labelChallQuestion.Text = "Select a challenge question and type in an answer:";
			// 
			// labelQuestion
			// 
			this.labelQuestion.AutoSize = true;
			this.labelQuestion.Location = new System.Drawing.Point(15, 263);
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Size = new System.Drawing.Size(54, 13);
			this.labelQuestion.TabIndex = 13;
			this.labelQuestion.Text = "Question:";
			// 
			// labelAnswer
			// 
			this.labelAnswer.AutoSize = true;
			this.labelAnswer.Location = new System.Drawing.Point(15, 292);
			this.labelAnswer.Name = "labelAnswer";
			this.labelAnswer.Size = new System.Drawing.Size(47, 13);
			this.labelAnswer.TabIndex = 14;
			this.labelAnswer.Text = "Answer:";
			// 
			// textNewPass
			// 
			this.textNewPass.Location = new System.Drawing.Point(133, 39);
			this.textNewPass.MaxLength = 30;
			this.textNewPass.Name = "textNewPass";
			this.textNewPass.PasswordChar = '*';
			this.textNewPass.Size = new System.Drawing.Size(171, 21);
			this.textNewPass.TabIndex = 0;
			this.textNewPass.UseSystemPasswordChar = true;
			this.textNewPass.TextChanged += new System.EventHandler(this.fieldChanged);
			// 
			// textConfirmPass
			// 
			this.textConfirmPass.Location = new System.Drawing.Point(133, 68);
			this.textConfirmPass.MaxLength = 30;
			this.textConfirmPass.Name = "textConfirmPass";
			this.textConfirmPass.PasswordChar = '*';
			this.textConfirmPass.Size = new System.Drawing.Size(171, 21);
			this.textConfirmPass.TabIndex = 1;
			this.textConfirmPass.UseSystemPasswordChar = true;
			this.textConfirmPass.TextChanged += new System.EventHandler(this.fieldChanged);
			// 
			// comboQuestion
			// 
			this.comboQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboQuestion.FormattingEnabled = true;
			this.comboQuestion.Location = new System.Drawing.Point(92, 260);
			this.comboQuestion.Name = "comboQuestion";
			this.comboQuestion.Size = new System.Drawing.Size(212, 21);
			this.comboQuestion.TabIndex = 2;
			this.comboQuestion.SelectedIndexChanged += new System.EventHandler(this.fieldChanged);
			// 
			// textAnswer
			// 
			this.textAnswer.Location = new System.Drawing.Point(92, 289);
			this.textAnswer.Name = "textAnswer";
			this.textAnswer.Size = new System.Drawing.Size(212, 21);
			this.textAnswer.TabIndex = 3;
			this.textAnswer.TextChanged += new System.EventHandler(this.fieldChanged);
			// 
			// labelCountry
			// 
			this.labelCountry.AutoSize = true;
			this.labelCountry.Location = new System.Drawing.Point(15, 341);
			this.labelCountry.Name = "labelCountry";
			this.labelCountry.Size = new System.Drawing.Size(50, 13);
			this.labelCountry.TabIndex = 15;
			this.labelCountry.Text = "Country:";
			// 
			// comboCountry
			// 
			this.comboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCountry.FormattingEnabled = true;
			this.comboCountry.Location = new System.Drawing.Point(92, 338);
			this.comboCountry.Name = "comboCountry";
			this.comboCountry.Size = new System.Drawing.Size(212, 21);
			this.comboCountry.TabIndex = 4;
			this.comboCountry.SelectedIndexChanged += new System.EventHandler(this.fieldChanged);
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(69, 392);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(173, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// NewUserForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(322, 427);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.comboCountry);
			this.Controls.Add(this.labelCountry);
			this.Controls.Add(this.textAnswer);
			this.Controls.Add(this.comboQuestion);
			this.Controls.Add(this.textConfirmPass);
			this.Controls.Add(this.textNewPass);
			this.Controls.Add(this.labelAnswer);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.labelChallQuestion);
			this.Controls.Add(this.labelPassInfo);
			this.Controls.Add(this.labelConfirmPass);
			this.Controls.Add(this.labelNewPass);
			this.Controls.Add(this.labelID);
			this.Controls.Add(this.labelIDemail);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewUserForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New User Profile";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.NewUserForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
