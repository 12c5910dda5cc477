/*
 * Picks which of two clashing components or elements to keep. Components are chosen by version
 * alone, and a tie keeps the existing one. Elements with the same Name are chosen the same way.
 * Otherwise a modal dialog shows both elements with their source component and file, preselects
 * the newer one, and returns whichever radio button is checked when it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Lets the user choose between two elements or components that conflict.
	/// </summary>
	internal class ConflictResolver : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RadioButton optExisting;
		private System.Windows.Forms.RadioButton optNew;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private ConflictResolver()
		{
			InitializeComponent();
			Icon=Configurator.Icon;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns NewComponent only when its version is strictly newer. For example, 1.2.0 (Beta)
		/// against 1.2.0 (Release) picks the new one, because Release sorts after Beta.
		/// </summary>
		public static Component ResolveConflict(Component ExistingComponent, Component NewComponent)
		{
			if(ExistingComponent.Version<NewComponent.Version)
				return(NewComponent);
			else
				return(ExistingComponent);
		}

		public static Element ResolveConflict(Element ExistingElement, Element NewElement)
		{
			// The same name means another build of the same element, so the version decides
			// without asking the user.
			if(ExistingElement.Name==NewElement.Name)
			{
				if(ExistingElement.Version<NewElement.Version)
					return(NewElement);
				else
					return(ExistingElement);
			}
			else
			{
				ConflictResolver cr=new ConflictResolver();
				cr.lblMessage.Text="An element being loaded has the same ID as one that is already loaded.  Please select the element that should be used.";

				// ExistingElement
				cr.optExisting.Text=ExistingElement.NameAndVersion+" (currently loaded)";
				Assembly EE=ExistingElement.GetType().Assembly;
				// If the attribute lookup or the CodeBase parse throws, the label keeps just the
				// name and version.
				try
				{
					ComponentNameAttribute[] CN=(ComponentNameAttribute[])EE.GetCustomAttributes(typeof(ComponentNameAttribute),false);
					cr.optExisting.Text+="\nSource: "+CN[0].Name;

					Uri uri1=new Uri(EE.CodeBase);
					cr.optExisting.Text+=" ("+System.IO.Path.GetFileName(uri1.LocalPath)+")";
				}
				catch{}
				// Doubling each & stops the radio button from reading it as a mnemonic prefix.
				cr.optExisting.Text=cr.optExisting.Text.Replace("&","&&");

				// NewElement
				cr.optNew.Text=NewElement.NameAndVersion;
				Assembly NE=NewElement.GetType().Assembly;
				try
				{
					ComponentNameAttribute[] CN=(ComponentNameAttribute[])NE.GetCustomAttributes(typeof(ComponentNameAttribute),false);
					cr.optNew.Text+="\nSource: "+CN[0].Name;

					Uri uri2=new Uri(NE.CodeBase);
					cr.optNew.Text+=" ("+System.IO.Path.GetFileName(uri2.LocalPath)+")";
				}
				catch{}
				cr.optNew.Text=cr.optNew.Text.Replace("&","&&");

				// Preselects the newer element; when the versions are equal, the existing one
				// stays selected.
				if(ExistingElement.Version<NewElement.Version)
					cr.optNew.Checked=true;
				else
					cr.optExisting.Checked=true;

				cr.ShowDialog();
				// The choice is read before Dispose releases the form's controls; closing the
				// window without OK still uses the checked option.
				bool KeepExisting=cr.optExisting.Checked;
				cr.Dispose();

				if(KeepExisting)
					return ExistingElement;
				else
					return(NewElement);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.optExisting = new System.Windows.Forms.RadioButton();
			this.optNew = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(280, 40);
			this.lblMessage.TabIndex = 0;
			// 
			// optExisting
			// 
			this.optExisting.Location = new System.Drawing.Point(24, 56);
			this.optExisting.Name = "optExisting";
			this.optExisting.Size = new System.Drawing.Size(264, 64);
			this.optExisting.TabIndex = 1;
			// 
			// optNew
			// 
			this.optNew.Location = new System.Drawing.Point(24, 128);
			this.optNew.Name = "optNew";
			this.optNew.Size = new System.Drawing.Size(264, 64);
			this.optNew.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(128, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(40, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			// 
			// ConflictResolver
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 232);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.optNew);
			this.Controls.Add(this.optExisting);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ConflictResolver";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ConflictResolver";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
