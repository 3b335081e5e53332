/*
 * Dialog that edits a DisplayFieldName path, which is field names joined by backslashes with one
 * name per level, by showing it as a chain of single nodes in its own tree. InitTree turns the
 * path into nested first-child nodes and closes the chain with a grayed leaf that copies its
 * parent's value. GetDisplayFieldName walks the chain back and joins only non-leaf values, so that
 * leaf never reaches the result. Starting an edit fills a combo with field names from the owner
 * tree's data source for that level's DataMember segment, and ending one keeps the trailing leaf
 * in step.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using C1.Win.TreeView.Localization;
using System.Linq;


namespace C1.Win.TreeView.Design
{
	#region DisplayFieldNameForm class
	/// <summary>
	/// Summary description for frmDisplayFieldNameForm.
	/// </summary>
	internal class DisplayFieldNameForm : Form
	{
		#region Fields

		/// <summary>
		/// Tree being designed; its BindingInfo DataSource and DataMember supply the field names
		/// offered in the combo.
		/// </summary>
		private C1TreeView _ownerTree;

		/// <summary>
		/// DataMember segment whose fields currently fill the combo's DataMap; the map is rebuilt
		/// only when an edit starts at a level with a different segment.
		/// </summary>
		private string _lastMember;
		#endregion
		#region UI declaration
		private System.ComponentModel.Container components = null;
		private C1TreeView c1TreeView1;
		private Button btnCancel;
		private Button btnOk;
		private Label lblDescription;
		#endregion

		#region ctors
		/// <summary>
		/// Creates instance of frmDisplayFieldNameForm
		/// </summary>
		/// <param name="tv">The owner treeview</param>
		/// <param name="displayFieldName">The value of DisplayFieldname property</param>
		public DisplayFieldNameForm(C1TreeView tv, string displayFieldName)
		{
			_ownerTree = tv;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Localizes the controls InitializeComponent has just created, so it must follow it;
			// InitTree then replaces the tree's columns and nodes.
			C1.Win.Localization.StringsManager.LocalizeControl(typeof(DesignStrings), this, "Forms.DisplayFieldNameForm");
			InitTree(displayFieldName);
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets the value of DisplayFieldName property
		/// </summary>
		/// <returns></returns>
		public string GetDisplayFieldName()
		{
			List<string> splitDisplayFieldName = new List<string>();			
			C1TreeNodeCollection coll = c1TreeView1.Nodes;
				
			// Only nodes with children are real path entries, so the loop stops at the grayed
			// leaf. Example: A > B > B(leaf) yields A\B.
			while(coll.Count > 0 && coll[0].Nodes.Count > 0)
			{
				splitDisplayFieldName.Add(coll[0].GetValue(0).ToString());
				coll = coll[0].Nodes;
			}

			return String.Join("\\",splitDisplayFieldName);
		}

		#endregion

		#region control initialization code

        /// <summary>
        /// Initializes the treeview that will contain the DisplayFieldName value
        /// </summary>
        /// <param name="displayFieldName"></param>
		private void InitTree(string displayFieldName)
		{
            // Selected, hot and unfocused rows are painted like ordinary rows, so only the gray of
            // the last level stands out.
            C1TreeView tree = c1TreeView1;
            tree.Styles.Selected.BackColor = tree.Styles.Default.BackColor;
            tree.Styles.Selected.ForeColor = tree.Styles.Default.ForeColor;
            tree.Styles.HotSelected.BackColor = tree.Styles.Default.BackColor;
            tree.Styles.HotSelected.ForeColor = tree.Styles.Default.ForeColor;
            tree.Styles.UnfocusedSelected.BackColor = tree.Styles.Default.BackColor;
            tree.Styles.UnfocusedSelected.ForeColor = tree.Styles.Default.ForeColor;

			tree.AllowEditing = true;

			// Drops the designer's Column1; column 0 holds the field name, edited through a combo,
			// and column 1 holds the action buttons.
			tree.Columns.Clear();
			tree.Columns.Add("FieldName");
			tree.Columns[0].HeaderText = DesignStrings.FieldNameColumnName;
			tree.Columns[0].EditorType = C1TreeViewEditorType.ComboBox;
			tree.Columns[0].AutoWidth = false;
			tree.Columns[0].Width = 300;
			tree.Columns.Add("Actions");
			tree.Columns[1].Width = 32;
			tree.Columns[1].HeaderText = String.Empty;
            tree.Columns[1].CustomContentPresenter = new NodeActionsPresenter();


		    List<string> values = new List<string>();
			if (!String.IsNullOrEmpty(displayFieldName))
			{
                values = displayFieldName.Split('\\').ToList();				
			}

			// Each segment becomes the only child of the previous one. Example: Name\City gives
			// root Name, its child City, then a trailing leaf City.
			C1TreeNodeCollection coll = tree.Nodes;
			
			foreach(string s in values)
			{
				coll.Add(s);
				coll = coll[0].Nodes;
			}

			// The trailing leaf copies its parent's value; with no segments, coll is still the
			// root collection and an empty root node is added instead.
			if (coll.Parent != null)
			{
				coll.Add(coll.Parent.GetValue(0));
			}
			else
			{
				coll.Add(String.Empty);
			}
				
			tree.CellBeginEdit += new C1TreeViewNodeCellCancelEventHandler(Tree_CellBeginEdit);
			tree.CellEndEdit += new C1TreeViewNodeCellEventHandler(Tree_CellEndEdit);
			tree.ApplyNodeCellStyles += new C1TreeViewNodeCellStylesEventHandler(Tree_ApplyNodeCellStyles);
			tree.ExpandAll();
		}

        /// <summary>
        /// Grays out nodes on the last level
        /// </summary>
		private void Tree_ApplyNodeCellStyles(object sender, C1TreeViewNodeCellStylesEventArgs e)
		{
			// Leaves are the virtual last level and are grayed; other nodes are reset to the
			// default color because a leaf gains a child once it is edited.
			if (!e.Node.HasChildren)
			{
				e.NodeCellStyles.Default.ForeColor = Color.Gray;
			}
            else
            {
                e.NodeCellStyles.Default.ForeColor = c1TreeView1.Styles.Default.ForeColor;
            }
		}

        /// <summary>
        /// Handler of CellBeginEdit event
        /// </summary>
		private void Tree_CellBeginEdit(object sender, C1TreeViewNodeCellCancelEventArgs e)
		{
			//show in the combo the field names of the data member at the node's level
			string currentMember = GetValueByLevel(_ownerTree.BindingInfo.DataMember, e.Node.Level);
			// Example: with DataMember Orders\Details, a node at level 1 gives Details, and
			// GetDataMap then lists the fields of Details.
			if (_lastMember != currentMember)
			{
				_lastMember = currentMember;	
				c1TreeView1.Columns[0].DataMap = GetDataMap(currentMember, e.Node.Level);
			}			
		}

        /// <summary>
        /// Handler of CellEndEdit event
        /// Adds new node / inserts node / changes node
        /// </summary>
		private void Tree_CellEndEdit(object sender, C1TreeViewNodeCellEventArgs e)
		{
			// Editing the grayed leaf makes it a real level, and a new leaf copying its value goes
			// under it. Editing the node just above the leaf updates that leaf's copy; edits
			// higher up leave the chain unchanged.
			if (!e.Node.HasChildren)
			{
				e.Node.Nodes.Add(e.Node.GetValue(0));
			}
			else if (!e.Node.Nodes[0].HasChildren)
			{
				e.Node.Nodes[0].SetValue(e.Node.GetValue(0));
			}
			// Restyles the edited node, which may have just stopped being a leaf, and expands any
			// new level.
			c1TreeView1.RaiseApplyNodeCellStyles(e.Node, 0);
			c1TreeView1.ExpandAll();			
		}

        /// <summary>
        /// Generates values for drop-down list
        /// </summary>
        /// <param name="member">Selected member</param>
        /// <param name="level">Level of the edited node</param>
		private IDictionary GetDataMap(string member, int level)
		{
			Dictionary<string, string> map = new Dictionary<string, string>();
			object obj = _ownerTree.BindingInfo.DataSource;
			
			// A BindingSource over a DataSet goes straight to the table named member; any other
			// inner source is examined below.
			if (obj is BindingSource)
			{
				BindingSource bs = (BindingSource)obj;
				
				if (bs.DataSource is DataSet)
					obj = ((DataSet)(bs.DataSource)).Tables[member];
				else
					obj = bs.DataSource;
			}

			if (obj is DataSet || obj is DataTable || obj is DataView)
			{
				DataTable table = null;

				if (obj is  DataSet)
				{
					table = ((DataSet)obj).Tables[member];					
				}
				// A DataTable whose name differs from member is swapped for its DefaultView, so
				// the table is then looked up through that view's DataSet.
				if (obj is DataTable)
				{
					DataTable t = (DataTable)obj;
					if (t.TableName != member)
						obj = t.DefaultView;
					else
						table = t;
				}
				
				if (obj is DataView)
				{
					DataView v = (DataView)obj;
					if  (v.DataViewManager != null && v.DataViewManager.DataSet != null && v.DataViewManager.DataSet.Tables.Contains(member))
					{
						table = v.DataViewManager.DataSet.Tables[member];
					}
				}

                if (table != null)
                {
                    foreach (DataColumn col in table.Columns)
                    {
                        map.Add(col.ColumnName, col.ColumnName);
                    }
                }
			}
			else if (obj is IEnumerable)
			{
				Type type = ((IEnumerable)obj).GetType();
				
				// Only generic collections are inspected; the first type argument is taken as the
				// item type.
				if(type.IsGenericType) 
				{
					Type param = type.GetGenericArguments()[0];
					if (level > 0)
					{
						// Walks DataMember segments 1 to level, stepping into each property's type
						// until the segment equal to member is reached. Example: item Order,
						// DataMember x\Customer\Address, level 2: param becomes Customer, then the
						// properties of Address's type are listed.
						for (int i =  1; i <= level; i++)
						{
							string currentMember = GetValueByLevel(_ownerTree.BindingInfo.DataMember, i);
							if (currentMember != member)
								param = param.GetProperty(currentMember).PropertyType;
							else 
							{
								foreach (System.Reflection.PropertyInfo propertyInfo in param.GetProperty(member).PropertyType.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
								{
									map.Add(propertyInfo.Name, propertyInfo.Name);
								}
								break;
							}
						}
					}
					else
					{
						foreach(System.Reflection.PropertyInfo propertyInfo in param.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
						{
							map.Add(propertyInfo.Name, propertyInfo.Name);
						}
					}
				}
			}
			// Every map ends with the ToStringPlaceHolder entry and an empty key shown as Empty,
			// even when no table or item type was found.
			map.Add(C1TreeView.ToStringPlaceHolder, C1TreeView.ToStringPlaceHolder);
			map.Add("","Empty");
			return map;
		}

        /// <summary>
        /// Gets the description of an object's property
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <param name="propertyName">Property name</param>
		private System.Reflection.PropertyInfo GetProperty(object obj, string propertyName)
		{
			// Returns null for a null object; otherwise looks up a public property by name on its
			// runtime type.
			if (obj == null)
				return null;
			return obj.GetType().GetProperty(propertyName);
		}

        /// <summary>
        /// Gets a property value by sertain level from the value
        /// </summary>
        /// <param name="values">BindingSource.DataMember value</param>
		private string GetValueByLevel(string values, int level)
		{
			if (String.IsNullOrEmpty(values))
			{
				return string.Empty;
			}
			// Example: A\B\C gives B for level 1, and an empty string for level 3 or higher.
			string[] split = values.Split('\\');
			if (split.Length <= level)
			{
				return string.Empty;
			}
			return split[level];
		}

		#endregion

		#region cleaning up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region designer
		/// <summary>
		/// Column1 added below is discarded when InitTree clears the columns.
		/// </summary>
		private void InitializeComponent()
		{
            C1TreeColumn _customJoinBinding_Column1 = new C1TreeColumn();
            this.c1TreeView1 = new C1TreeView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1TreeView1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1TreeView1
            // 
            this.c1TreeView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1TreeView1.ButtonImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.c1TreeView1.ButtonImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.c1TreeView1.ButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.c1TreeView1.CheckImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.c1TreeView1.CheckImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.c1TreeView1.CheckImageList.TransparentColor = System.Drawing.Color.Transparent;
            _customJoinBinding_Column1.DisplayFieldName = null;
            _customJoinBinding_Column1.HeaderText = "Column1";
            _customJoinBinding_Column1.Name = "Column1";
            this.c1TreeView1.Columns.Add(_customJoinBinding_Column1);
            this.c1TreeView1.BindingInfo.DataMember = null;
            this.c1TreeView1.BindingInfo.KeyField = null;
            this.c1TreeView1.Location = new System.Drawing.Point(13, 13);
            this.c1TreeView1.Name = "c1TreeView1";
            this.c1TreeView1.BindingInfo.ParentKeyField = null;
            this.c1TreeView1.Size = new System.Drawing.Size(406, 214);
            this.c1TreeView1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(344, 278);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(263, 278);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(12, 230);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(407, 45);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "The value of node on last level it\'s virtual DisplayFieldName value. This Display" +
                "FieldName will be set on all next level nodes.";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DisplayFieldNameForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(431, 311);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.c1TreeView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(447, 350);
            this.Name = "DisplayFieldNameForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DisplayFieldName Editor";
            ((System.ComponentModel.ISupportInitialize)(this.c1TreeView1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	}
	#endregion
}
