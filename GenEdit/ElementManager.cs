/*
 * Builds a tree of every element in Repository.Elements when the form is created and shows details
 * for the selected node. Top-level nodes stand for the assembly that defines each element's type
 * and are tagged with that Assembly. Below them sit category nodes tagged with an ElementType, and
 * below those the elements themselves, tagged with the Element. Categories left empty are removed
 * once all elements are placed. Selecting a node rebuilds the info group box from the node's tag:
 * an Assembly shows its file and version, an Element shows its type, ID and version, and a
 * category tag shows nothing.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Summary description for ElementManager.
	/// </summary>
	internal class ElementManager : System.Windows.Forms.Form
	{
        #region Windows Form Designer generated code
		private System.ComponentModel.Container components = null;

		public ElementManager()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            tvElements.Nodes.Clear();
            TreeNode Node;
            Assembly CurrentAssembly;
            ComponentNameAttribute[] Attributes;

            TreeNode FileNode;
            TreeNode EditorNode;
            TreeNode ConfiguratorNode;

            TreeNode ElementParentNode;
            TreeNode ElementNode;
            // Each element is placed in two steps: find or create its assembly node, then find or
            // create its category node under it.
            foreach (Element E in Repository.Elements)
            {
                Node=null;
                // Assemblies are matched by full name, so each assembly gets only one top-level
                // node; every top-level node carries an Assembly tag, so the cast yields a value.
                foreach (TreeNode N in tvElements.Nodes)
                {
                    CurrentAssembly=N.Tag as Assembly;
                    if (CurrentAssembly.GetName().FullName==E.GetType().Assembly.GetName().FullName)
                    {
                        Node=N;
                        break;
                    }
                }
                if (Node==null)
                {
                    CurrentAssembly=E.GetType().Assembly;
                    // If the assembly has no ComponentNameAttribute, reading the first item of the
                    // empty array throws, and the catch falls back to the assembly's simple name.
                    try
                    {
                        Attributes=(ComponentNameAttribute[])CurrentAssembly.GetCustomAttributes(typeof(ComponentNameAttribute),false);
                        Node=new TreeNode(Attributes[0].Name);
                    }
                    catch {Node=new TreeNode(CurrentAssembly.GetName().Name);}
                    Node.Tag=CurrentAssembly;

                    // All three fixed categories are added up front, even if no element needs
                    // them; empty ones are pruned after the main loop.
                    FileNode=new TreeNode("File Types");
                    FileNode.Tag=ElementType.FileType;
                    Node.Nodes.Add(FileNode);

                    EditorNode=new TreeNode("Editors");
                    EditorNode.Tag=ElementType.Editor;
                    Node.Nodes.Add(EditorNode);

                    ConfiguratorNode=new TreeNode("Configurators");
                    ConfiguratorNode.Tag=ElementType.Configurator;
                    Node.Nodes.Add(ConfiguratorNode);
                    tvElements.Nodes.Add(Node);
                }

                ElementParentNode=null;
                // A node whose tag equals the element's type wins at once. An existing Other node
                // is remembered as a fallback in case no category matches.
                foreach (TreeNode N in Node.Nodes)
                {
                    if ((ElementType)N.Tag==E.Type)
                    {
                        ElementParentNode=N;
                        break;
                    }
                    if ((ElementType)N.Tag==ElementType.Other)
                        ElementParentNode=N;
                }
                // No category matched and there is no Other node yet, so one is created for the
                // first such element under this assembly and reused for the rest.
                if (ElementParentNode==null)
                {
                    ElementParentNode=new TreeNode("Other");
                    ElementParentNode.Tag=ElementType.Other;
                    Node.Nodes.Add(ElementParentNode);
                }

                ElementNode=new TreeNode(E.Name);
                ElementNode.Tag=E;
                ElementParentNode.Nodes.Add(ElementNode);
            }
            // Removes every category node with no children. RemoveAt shifts the later nodes down,
            // so the while loop checks the same index again before i advances. Example: [File
            // Types (0), Editors (2), Configurators (0)] removes File Types at i=0, stops at
            // Editors, then removes Configurators at i=1.
            foreach (TreeNode AssemblyNode in tvElements.Nodes)
            {
                for (int i=0;i<AssemblyNode.Nodes.Count;i++)
                {
                    while (i<AssemblyNode.Nodes.Count && AssemblyNode.Nodes[i].Nodes.Count==0)
                        AssemblyNode.Nodes.RemoveAt(i);
                }
            }
            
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
		#endregion

        private void InitializeComponent()
        {
            this.tvElements = new System.Windows.Forms.TreeView();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();

            //
            // tvElements
            //
            this.tvElements.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.tvElements.ImageIndex = -1;
            this.tvElements.Indent = 19;
            this.tvElements.Location = new System.Drawing.Point(8, 8);
            this.tvElements.Name = "tvElements";
            this.tvElements.PathSeparator = "/";
            this.tvElements.Scrollable = true;
            this.tvElements.SelectedImageIndex = -1;
            this.tvElements.ShowLines = false;
            this.tvElements.Size = new System.Drawing.Size(416, 216);
            this.tvElements.TabIndex = 0;
            this.tvElements.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvElements_AfterSelect);
            //
            // grpInfo
            //
            this.grpInfo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.grpInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpInfo.Location = new System.Drawing.Point(8, 228);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(416, 68);
            this.grpInfo.TabIndex = 1;
            this.grpInfo.TabStop = false;
            //
            // ElementManager
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(434, 304);
            this.Controls.Add(this.grpInfo);
            this.Controls.Add(this.tvElements);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ElementManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GenEdit Element Manager";
            this.ResumeLayout(false);

        }

        #region Info panel
        /// <summary>
        /// Mnemonics are turned off so an ampersand in the text shows as written.
        /// </summary>
        private Label CreateLabel(Point Location,Size Size,string Text)
        {
            Label t=new Label();
            t.FlatStyle=FlatStyle.System;
            t.Location=Location;
            t.Size=Size;
            t.Text=Text;
            t.UseMnemonic=false;
            return t;
        }
        /// <summary>
        /// A read-only text box lets the user select and copy the value without editing it.
        /// </summary>
        private TextBox CreateTextBox(Point Location,Size Size,string Text)
        {
            TextBox t=new TextBox();
            t.ReadOnly=true;
            t.Location=Location;
            t.Size=Size;
            t.Text=Text;
            return t;
        }
        private void tvElements_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The panel is rebuilt on every selection; disposing each old label and box also
            // removes it. Category nodes carry an ElementType tag and leave it empty.
            while (grpInfo.Controls.Count>0) grpInfo.Controls[0].Dispose();
            if (e.Node.Tag is Assembly)
            {
                Assembly ComponentAssembly=e.Node.Tag as Assembly;
                TextBox txtAPIVersion=null;
                // Uses the assembly's ComponentVersionAttribute text when present; if it is
                // missing, indexing the empty array throws and the full assembly name is shown
                // instead.
                try
                {
                    ComponentVersionAttribute[] Attributes=(ComponentVersionAttribute[])ComponentAssembly.GetCustomAttributes(typeof(ComponentVersionAttribute),false);
                    txtAPIVersion=CreateTextBox(new Point(60,40),new Size(348,20),Attributes[0].ToString());
                }
                catch {txtAPIVersion=CreateTextBox(new Point(60,40),new Size(348,20),ComponentAssembly.GetName().ToString());}
                // CodeBase is a URI string, and LocalPath turns it into a file system path for
                // display.
                Uri APIFile=new Uri(ComponentAssembly.CodeBase);

                grpInfo.Controls.AddRange(new Control[]
                    {
                        CreateLabel(new Point(12,20),new Size(48,16),"File:"),
                        CreateTextBox(new Point(60,16),new Size(348,20),APIFile.LocalPath),
                        CreateLabel(new Point(12,44),new Size(48,16),"Version:"),
                        txtAPIVersion
                    });
            }
            else if (e.Node.Tag is Element)
            {
                Element E=e.Node.Tag as Element;
                grpInfo.Controls.AddRange(new Control[]
                    {
                        CreateLabel(new Point(12,20),new Size(48,16),"Type:"),
                        CreateTextBox(new Point(60,16),new Size(80,20),E.Type.ToString()),
                        CreateLabel(new Point(152,20),new Size(24,16),"ID:"),
                        CreateTextBox(new Point(176,16),new Size(80,20),"0x"+E.ID.ToString("X8")),
                        CreateLabel(new Point(268,20),new Size(48,16),"Version:"),
                        CreateTextBox(new Point(316,16),new Size(92,20),E.Version.ToString()),
                        CreateLabel(new Point(12,44),new Size(48,16),"Status:"),
                        CreateTextBox(new Point(60,40),new Size(348,20),"Loaded OK")
                    });
            }
        }
        #endregion
        private GroupBox grpInfo;
        private TreeView tvElements;
    }
}
