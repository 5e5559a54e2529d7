/*
 * PowerShell cmdlets that look up, list, create, edit, copy, remove and CSV-import items in a tree
 * reached through DataAccessor. Every ProcessRecord first checks CmdLetEnvironment.Connected and,
 * if it is false, writes a warning and stops. The commands that change items refuse the four root
 * ids through IsIdRootItem and ask SecurityItemIsAllowedForIdent for a named right before calling
 * DataAccessor. Items sent to the pipeline are converted with TransformPSObjects.GetRDBaseItem,
 * and child listing goes through the shared recursive GetChilds. Outcomes are reported through
 * WriteWarning for refusals and failures and WriteCommandDetail for successes, not through
 * terminating errors.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;
using CloudAdminPSModule.Helper;
using CloudAdminPSModule.Properties;
using CloudAdminCommon.Access;
using PlugInSync.DataObjects;
using PlugInSync.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using System.Windows.Forms;
using CloudAdminCommon.Helper;


namespace CloudAdminPSModule
{
    /// <summary>
    /// Holds the cmdlets as nested classes so they can call the private static helpers GetChilds
    /// and IsIdRootItem directly.
    /// </summary>
    public class CmdLetBaseItem
    {
		/// <summary>
		/// Depth-first walk below parentItemId that writes each matching child and then descends
		/// into it. The type filter only decides what is written; recursion follows every non-null
		/// child. Example: parent A has child B of type X, and B has child C of type Y; with the
		/// filter set to Y, B is not written but C still is. A null child list ends that branch
		/// without output.
		/// </summary>
		private static void GetChilds(PSCmdlet cmdLet, Guid parentItemId, bool recursive, string nodeType)
		{
			List<IBaseItem> baseItems = null;
			baseItems = DataAccessor.BaseItemGetChilds(parentItemId);

			if (baseItems == null)
			{
				return;
			}
			
			// The type string is resolved with the current parent as context, so on each recursive
			// call it is resolved again against that level's parent. customType is filled by the
			// call but not used here.
			IBaseItem parentItem = DataAccessor.BaseItemGet(parentItemId);
			Guid customType = Guid.Empty;
			Guid nType = TypeHelper.GetNodeTypeByString(nodeType, parentItem, ref customType);

			foreach (IBaseItem child in baseItems)
			{
				bool returnValue = true;
				if (child != null)
				{
					// An empty resolved type means no filter, so every child is written.
					if (!Guid.Empty.Equals(nType))
					{
						if (!child.NodeTypeId.Equals(nType))
						{
							returnValue = false;
						}
					}

					if (returnValue)
					{
						cmdLet.WriteObject(TransformPSObjects.GetRDBaseItem(child), true);
					}


					// Descends even when the child failed the type filter, so matching
					// grandchildren are still found.
					if (recursive)
					{
						GetChilds(cmdLet, child.ItemId, recursive, nodeType);
					}
				}
			}
		}


		/// <summary>
		/// True only for the four ConnectionManager root ids. Remove, import, set and copy use it
		/// to refuse work on a root.
		/// </summary>
		private static bool IsIdRootItem(Guid id)
		{
			if (id == ConnectionManager.ID_CREDENTIALS_ROOT) { return true;}
			if (id == ConnectionManager.ID_CONNECTIONS_ROOT) { return true; }
			if (id == ConnectionManager.ID_APPLICATIONS_ROOT) { return true; }
			if (id == ConnectionManager.ID_FAVORITES_ROOT) { return true; }
			return false;
		}

        /// <summary>
        /// Turns a path string into an item id through GetBaseItemByName, with null as the first
        /// argument.
        /// </summary>
        [Cmdlet(VerbsCommon.Get, "RDBaseItemId")]
        public class RDBaseItemIdGetCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public string ItemPath = string.Empty;

            protected override void ProcessRecord()
            {
				// Check if connected
				if (!CmdLetEnvironment.Connected)
				{
					this.WriteWarning(Resources.NoEnvironmentConnected);
					return;
				}

				// When nothing matches, Guid.Empty is written instead of an error, so callers must
				// test the result for an empty id.
				IBaseItem matchItem = DataAccessor.GetBaseItemByName(null, ItemPath);
				
				if (matchItem == null)
				{
					this.WriteObject(Guid.Empty, true);
					return;
				}
				this.WriteObject(matchItem.ItemId, true);
            }
        }

        /// <summary>
        /// Lists the children of one item, optionally filtered by type and optionally the whole
        /// subtree.
        /// </summary>
        [Cmdlet(VerbsCommon.Get, "RDBaseItemChilds")]
        public class RDBaseItemChildsGetCommand : PSCmdlet
        {
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ParentItemId = Guid.Empty;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PSDataObjects.RDBaseItem ParentItem;

			[Parameter]
			public string ItemType = string.Empty;

			[Parameter]
			public SwitchParameter Recursive = false;

            protected override void ProcessRecord()
            {
				// Check if connected
				if (!CmdLetEnvironment.Connected)
				{
					this.WriteWarning(Resources.NoEnvironmentConnected);
					return;
				}

				// A piped or bound ParentItem object overrides ParentItemId.
				if (ParentItem != null)
				{
					ParentItemId = ParentItem.ItemId;
				}

				// The Recursive switch is passed as a bool through SwitchParameter's implicit
				// conversion.
				CmdLetBaseItem.GetChilds(this, ParentItemId, Recursive, ItemType);
            }
        }

		/// <summary>
		/// Lists every item from BaseItemGetAll, optionally filtered by type and by the start of
		/// the item's text.
		/// </summary>
		[Cmdlet(VerbsCommon.Get, "RDBaseItemAll")]
		public class RDBaseItemAllGetCommand : PSCmdlet
		{
			[Parameter]
			public string ItemType = string.Empty;

			[Parameter]
			public string ItemName = string.Empty;

			protected override void ProcessRecord()
			{
				// Check if connected
				if (!CmdLetEnvironment.Connected)
				{
					this.WriteWarning(Resources.NoEnvironmentConnected);
					return;
				}

				List<IBaseItem> baseItems = null;
				baseItems = DataAccessor.BaseItemGetAll();

				if (baseItems == null)
				{
					return;
				}

				foreach (IBaseItem child in baseItems)
				{
					if (child != null)
					{
						// Filter
						bool returnValue = true;
						// Unlike GetChilds, the type string is resolved with each child as
						// context. If it resolves to Guid.Empty for a child, the type filter is
						// ignored for that child and it is not dropped.
						if (!string.IsNullOrEmpty(ItemType))
						{
							Guid customType = Guid.Empty;
							Guid nType = TypeHelper.GetNodeTypeByString(ItemType, child, ref customType);

							if (!Guid.Empty.Equals(nType))
							{
								if (!child.NodeTypeId.Equals(nType))
								{
									continue;
								}
								returnValue = true;
							}
						}

						// Case-insensitive prefix match made by lowering both sides. Example:
						// ItemName "srv" keeps "SRV01" and "Srv-Web" but drops "WebSrv".
						if (!string.IsNullOrEmpty(ItemName))
						{
							if (!child.Text.ToLower().StartsWith(ItemName.ToLower()))
							{
								continue;
							}
							returnValue = true;
						}

						// Any child that reaches this point has passed both filters that were set.
						if (returnValue)
						{
							this.WriteObject(TransformPSObjects.GetRDBaseItem(child), true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes one item or, with RemoveChilds, the item and its whole subtree. Steps run in a
		/// fixed order: connection, root refusal, the "_Delete_" right on the item, then removal.
		/// </summary>
		[Cmdlet(VerbsCommon.Remove, "RDBaseItem")]
		public class RDBaseItemRemoveCommand : PSCmdlet
		{
			[Parameter(ParameterSetName = "ItemId", Mandatory = true, ValueFromPipeline = true)]
			public Guid ItemId;

			[Parameter]
			public SwitchParameter RemoveChilds = false; // Default false

			protected override void ProcessRecord()
			{
				// Check if connected
				if (!CmdLetEnvironment.Connected)
				{
					this.WriteWarning(Resources.NoEnvironmentConnected);
					return;
				}

				// Check ID
				if (CmdLetBaseItem.IsIdRootItem(this.ItemId))
				{
					this.WriteWarning(string.Format(Resources.RootItemNotAllowed, this.ItemId.ToString()));
					return;
				}

				// Check security
				IBaseItem baseItem = DataAccessor.BaseItemGet(this.ItemId);
				// The right is checked only for the item named by ItemId. With RemoveChilds, its
				// descendants are removed without a check of their own.
				if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Delete_"))
				{
					this.WriteWarning(Resources.NoSecurityRights);
					return;
				}

				// Remove
				if (this.RemoveChilds)
				{
					// The item itself is appended after its descendants, so it is the last one
					// removed.
					List<IBaseItem> baseItems = DataAccessor.BaseItemGetAllChilds(this.ItemId);
					baseItems.Add(baseItem);

					bool removedSuccessful = true;

					// Every removal in the subtree runs inside one transaction. The loop stops at
					// the first failed removal, and that outcome is passed to EndTransaction.
					DataAccessor.StartTransaction();
					foreach (IBaseItem child in baseItems)
					{
						// Holds the result of the latest removal only. Because the list always
						// contains at least the item itself, the flag is set at least once.
						removedSuccessful = DataAccessor.BaseItemRemove(child.ItemId);
						if (!removedSuccessful)
						{
							break;
						}
					}
					
					DataAccessor.EndTransaction(removedSuccessful);

					if (removedSuccessful)
					{
						this.WriteCommandDetail(string.Format(Resources.ItemRemoveWithChildsSuccessful, this.ItemId.ToString()));
						return;
					}

					this.WriteWarning(string.Format(Resources.ItemRemoveWithChildsFailed, this.ItemId.ToString()));
					return;
				}

				// Without RemoveChilds the single removal runs without a transaction.
				if (DataAccessor.BaseItemRemove(this.ItemId))
				{
					this.WriteCommandDetail(string.Format(Resources.ItemRemoveSuccessful, this.ItemId.ToString()));
					return;
				}

				this.WriteWarning(string.Format(Resources.ItemRemoveFailed, this.ItemId.ToString()));
			}
		}

		/// <summary>
		/// Imports a semicolon-separated CSV file beneath ItemId through SyncHelper. The caller
		/// needs the "_CreateSubItems_" right on that item.
		/// </summary>
		[Cmdlet(VerbsCommon.New, "RDBaseItemImportCsv")]
		public class RDBaseItemImportCsvCommand : PSCmdlet
		{
			[Parameter(Mandatory = true, ValueFromPipeline = true)]
			public Guid ItemId;

			[Parameter(Mandatory = true, ValueFromPipeline = false)]
			public string CsvFilename;

			[Parameter(Mandatory = true, ValueFromPipeline = false)]
			public string OutputFilename;

			[Parameter]
			public SwitchParameter Sync = false;

			[Parameter]
			public SwitchParameter Overwrite = false;

			[Parameter]
			public string DeleteOption = string.Empty;

			protected override void ProcessRecord()
			{
				// Check if connected
				if (!CmdLetEnvironment.Connected)
				{
					this.WriteWarning(Resources.NoEnvironmentConnected);
					return;
				}

				// Check ID
				if (CmdLetBaseItem.IsIdRootItem(this.ItemId))
				{
					this.WriteWarning(string.Format(Resources.RootItemNotAllowed, this.ItemId.ToString()));
					return;
				}

				// Check security
				if (!DataAccessor.SecurityItemIsAllowedForIdent(DataAccessor.BaseItemGet(this.ItemId), "_CreateSubItems_"))
				{
					this.WriteWarning(Resources.NoSecurityRights);
					return;
				}

				// AddOn Silent Mode
				ConfigDataAccessor.RunInSilentMode = true;
				ConfigDataAccessor.SilentModeOutputFile = OutputFilename;

				try
				{
					// Prepare CSV import
					CsvProperties csvProps = new CsvProperties();
					// Defaults to NoDelete. Enum.Parse is case-sensitive here, so a name that does
					// not match exactly is swallowed by the empty catch and NoDelete is kept.
					SyncOptions.SyncDeleteOptions syncDelOption = SyncOptions.SyncDeleteOptions.NoDelete;
					if (!string.IsNullOrEmpty(DeleteOption))
					{
						try
						{
							syncDelOption = (SyncOptions.SyncDeleteOptions)System.Enum.Parse(typeof(SyncOptions.SyncDeleteOptions), DeleteOption);
						}
						catch (Exception)
						{
							// Setting von string was not sucessful!
						}
					}

					csvProps.DeleteOption = syncDelOption;

					// The delimiter is fixed; a comma-separated file is not split into columns.
					csvProps.Delimiter = ';';
					csvProps.SourceFile = CsvFilename;
					// ImportOnly is the inverse of Sync: without -Sync the file is only imported.
					csvProps.ImportOnly = !Sync;
					csvProps.MessageImport = false;

					// Import!
					SyncHelper syncHelper = new SyncHelper();
					syncHelper.SyncCsv(null, this.ItemId, csvProps, null, true, null, true);

					this.WriteCommandDetail(Resources.CsvImportSuccessful);
				}
				catch (Exception)
				{
					this.WriteWarning(Resources.CsvImportError);
				}			
			}
		}


		/// <summary>
		/// Writes one item after checking that the caller has the "_Read_" right on it.
		/// </summary>
		[Cmdlet(VerbsCommon.Get, "RDBaseItem")]
        public class RDBaseItemGetCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId;

            protected override void ProcessRecord()
            {
                // Check if connected
                if (!CmdLetEnvironment.Connected)
                {
                    this.WriteWarning(Resources.NoEnvironmentConnected);
                    return;
                }

                // Check security
                IBaseItem baseItem = DataAccessor.BaseItemGet(this.ItemId);
                if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItem, "_Read_"))
                {
                    this.WriteWarning(Resources.NoSecurityRights);
                    return;
                }

                this.WriteObject(TransformPSObjects.GetRDBaseItem(baseItem), true);
			}
        }

		/// <summary>
		/// Updates an existing item in one of two modes. With only ItemId, just the parameters
		/// actually bound are applied, so leaving out -Text keeps the old text while -Description
		/// "" clears it. With a BaseItem object, all four fields are copied from that object. If
		/// both are given, BaseItem wins.
		/// </summary>
		[Cmdlet(VerbsCommon.Set, "RDBaseItem")]
        public class RDBaseItemSetCommand : PSCmdlet
        {
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;
            [Parameter]
            public Guid ImageId = Guid.Empty;
            [Parameter]
            public string Text;
            [Parameter]
            public string Description = string.Empty;
            [Parameter]
            public string ExternalId = string.Empty;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PSDataObjects.RDBaseItem BaseItem;

            protected override void ProcessRecord()
            {
                // Check if connected
                if (!CmdLetEnvironment.Connected)
                {
                    this.WriteWarning(Resources.NoEnvironmentConnected);
                    return;
                }

                // Check ID
                if (Guid.Empty.Equals(ItemId) && BaseItem == null)
                {
                    this.WriteWarning(Resources.NoIdOrItemSetFailed);
                    return;
                }

                IBaseItem setItem = null;

                // Either way the stored item is reloaded first, and the changes are applied to
                // that loaded copy.
                if (BaseItem == null)
                {
                    setItem = DataAccessor.BaseItemGet(ItemId);
                    if (setItem == null)
                    {
                        this.WriteWarning(Resources.ItemNotFoundSetFailed);
                        return;
                    }
                    if (this.MyInvocation.BoundParameters.ContainsKey("ImageId"))
                    {
                        setItem.ImageId = ImageId;
                    }
                    if (this.MyInvocation.BoundParameters.ContainsKey("Text"))
                    {
                        setItem.Text = Text;
                    }
                    if (this.MyInvocation.BoundParameters.ContainsKey("Description"))
                    {
                        setItem.Description = Description;
                    }
                    if (this.MyInvocation.BoundParameters.ContainsKey("ExternalId"))
                    {
                        setItem.ExternalId = ExternalId;
                    }
                }
                else
                {
                    setItem = DataAccessor.BaseItemGet(BaseItem.ItemId);
                    if (setItem == null)
                    {
                        this.WriteWarning(Resources.ItemNotFoundSetFailed);
                        return;
                    }
                    setItem.ImageId = BaseItem.ImageId;
                    setItem.Text = BaseItem.Text;
                    setItem.Description = BaseItem.Description;
                    setItem.ExternalId = BaseItem.ExternalId;
                }


                // Check Root Item
                if (CmdLetBaseItem.IsIdRootItem(setItem.ItemId))
                {
                    this.WriteWarning(string.Format(Resources.RootItemNotAllowed, setItem.ItemId.ToString()));
                    return;
                }

                // Check security
                if (!DataAccessor.SecurityItemIsAllowedForIdent(setItem, "_Edit_"))
                {
                    this.WriteWarning(Resources.NoSecurityRights);
                    return;
                }

                // Release!
                if (DataAccessor.BaseItemSet(setItem))
                {
                    this.WriteCommandDetail(string.Format(Resources.ItemUpdateSuccessful, setItem.ItemId.ToString()));
                }
                else
                {
                    this.WriteWarning(string.Format(Resources.ItemUpdateFailed, setItem.ItemId.ToString()));
                }
			}
        }

		/// <summary>
		/// Copies an item under another parent. Both ids must be non-empty and different from each
		/// other.
		/// </summary>
		[Cmdlet(VerbsCommon.Copy, "RDBaseItem")]
        public class RDBaseItemCopyCommand : PSCmdlet
        {
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ItemId = Guid.Empty;
            [Parameter(Mandatory = true, ValueFromPipeline = true)]
            public Guid ParentItemId = Guid.Empty;

            protected override void ProcessRecord()
            {
                // Check if connected
                if (!CmdLetEnvironment.Connected)
                {
                    this.WriteWarning(Resources.NoEnvironmentConnected);
                    return;
                }

                // Check ID
                if (Guid.Empty.Equals(ItemId) || Guid.Empty.Equals(ParentItemId))
                {
                    this.WriteWarning(Resources.NoIdOrItemSetFailed);
                    return;
                }

                // Check Items > do not copy item to item to itself
                if (ItemId.Equals(ParentItemId))
                {
                    this.WriteWarning(Resources.ItemIdEqualsParentItemId);
                    return;
                }

                IBaseItem baseItem = null;
                baseItem = DataAccessor.BaseItemGet(this.ItemId);
                IBaseItem baseItemDest = null;
                baseItemDest = DataAccessor.BaseItemGet(this.ParentItemId);

                // Either id failing to load stops the copy with the same not-found warning.
                if (baseItem == null || baseItemDest == null)
                {
                    this.WriteWarning(Resources.ItemNotFoundSetFailed);
                    return;
                }

                // Check Root Item
                if (CmdLetBaseItem.IsIdRootItem(baseItem.ItemId))
                {
                    this.WriteWarning(string.Format(Resources.RootItemNotAllowed, this.ItemId.ToString()));
                    return;
                }


                // Check security
                if (!DataAccessor.SecurityItemIsAllowedForIdent(baseItemDest, "_CreateSubItems_"))
                {
                    this.WriteWarning(Resources.NoSecurityRights);
                    return;
                }
                // Release!
                IBaseItem newItem = DataAccessor.ItemCopy(baseItem, this.ParentItemId);
                if (newItem != null)
                {
                    this.WriteCommandDetail(string.Format(Resources.ItemCopySuccessful, ItemId.ToString()));
                }
                else
                {
                    this.WriteWarning(string.Format(Resources.ItemCopyFailed, ItemId.ToString()));
                }

                // The copy is written to the pipeline only when ItemCopy returned it, and without
                // enumerateCollection.
                if (newItem != null)
                {
                    this.WriteObject(TransformPSObjects.GetRDBaseItem(newItem));
                }
			}
        }

        /// <summary>
        /// Creates a child item under a parent given by id or object. The requested type must
        /// resolve against the parent and appear among the child relations of the parent's node
        /// type.
        /// </summary>
        [Cmdlet(VerbsCommon.New, "RDBaseItem")]
        public class RDBaseItemNewCommand : PSCmdlet
        {
            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public Guid ParentItemId = Guid.Empty;

            [Parameter(Mandatory = false, ValueFromPipeline = true)]
            public PSDataObjects.RDBaseItem ParentItem;

            [Parameter(Mandatory = true)]
            public string Text;
            [Parameter]
            public Guid ImageId = Guid.Empty;
            [Parameter(Mandatory = true)]
            public string ItemType;
            [Parameter]
            public string Description = string.Empty;
            [Parameter]
            public string ExternalId = string.Empty;
            [Parameter]
            public bool Private = false;

            protected override void ProcessRecord()
            {
                // Check if connected
                if (!CmdLetEnvironment.Connected)
                {
                    this.WriteWarning(Resources.NoEnvironmentConnected);
                    return;
                }

                // A ParentItem object overrides ParentItemId, and the empty-id check below applies
                // to the result.
                if (ParentItem != null)
                {
                    ParentItemId = ParentItem.ItemId;
                }


                // Check ID
                if (Guid.Empty.Equals(ParentItemId))
                {
                    this.WriteWarning(Resources.NoParentIdNewFailed);
                    return;
                }

                IBaseItem parentItem = null;
                parentItem = DataAccessor.BaseItemGet(this.ParentItemId);

                if (parentItem == null)
                {
                    this.WriteWarning(Resources.ItemNotFoundSetFailed);
                    return;
                }

                Guid nodeCustomType = Guid.Empty;
                // nodeCustomType is also filled by this call and later becomes the default
                // ImageId.
                Guid nodeType = TypeHelper.GetNodeTypeByString(ItemType, parentItem, ref nodeCustomType);

                if (nodeType.Equals(Guid.Empty) && !string.IsNullOrEmpty(ItemType))    // empty guid means no valid node type
                {
                    this.WriteWarning(Resources.NoValidItemType);
                    return;
                }

                // check if child item type is valid
                INodeType pNType = NodeTypesAccessor.GetNodeType(parentItem.NodeTypeId);
                bool isNodeTypeValid = false;
                // The loop has no early exit; one matching relation is enough to set the flag, and
                // later ones leave it set.
                foreach (INodeRelation iNR in pNType.Childs)
                {
                    if (iNR.NodeTypeId == nodeType)
                    {
                        isNodeTypeValid = true;
                    }
                }
                if (!isNodeTypeValid)
                {
                    this.WriteWarning(Resources.NoValidChildItemType);
                    return;
                }

                // Release
                BaseItem newItem = new BaseItem();
                newItem.ParentItemId = ParentItemId;
                newItem.NodeTypeId = nodeType;
                // The new id is generated here, before the item is saved.
                newItem.ItemId = Guid.NewGuid();

                if (this.MyInvocation.BoundParameters.ContainsKey("Text"))
                {
                    newItem.Text = Text;
                }

                // An ImageId that is not bound falls back to the custom type value returned by
                // GetNodeTypeByString.
                if (this.MyInvocation.BoundParameters.ContainsKey("ImageId"))
                {
                    newItem.ImageId = ImageId;
                }
                else
                {
                    newItem.ImageId = nodeCustomType;
                }
                if (this.MyInvocation.BoundParameters.ContainsKey("Description"))
                {
                    newItem.Description = Description;
                }
                if (this.MyInvocation.BoundParameters.ContainsKey("ExternalId"))
                {
                    newItem.ExternalId = ExternalId;
                }

                // In a Local environment the item is always private and the -Private parameter is
                // ignored. Elsewhere the caller's value is used, and private items are tied to the
                // current DataAccessor.UserId.
                if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == CloudAdminCommon.Config.EnvironmentTypes.Local)
                {
                    newItem.Private = true;
                }
                else
                {
                    newItem.Private = Private;
                    if (Private)
                    {
                        newItem.UserId = DataAccessor.UserId;
                    }
                }

                // Private is a bool parameter rather than a switch, so callers pass it as -Private
                // $true.
                if (DataAccessor.BaseItemSet(newItem))
                {
                    this.WriteCommandDetail(string.Format(Resources.ItemNewSuccessful, newItem.Text));
                }
                else
                {
                    this.WriteWarning(string.Format(Resources.ItemNewFailed, newItem.Text));
                }

                // The new item is written whether or not BaseItemSet succeeded, so callers must
                // check the warning stream to detect a failed save.
                this.WriteObject(TransformPSObjects.GetRDBaseItem(newItem));
			}
        }
	}
}
