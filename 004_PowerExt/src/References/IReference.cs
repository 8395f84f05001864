/*
 * Defines the contracts shared by reference-book records and the lists that hold them. A record
 * knows its table, identity, group membership and storage, and can edit, update and save itself. A
 * list adds items and groups, removes and looks up records, collects a group's members and shows
 * itself in a dialog that reports the picked item. CompareType names the orderings a list's
 * SortMode can take.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace PowerExt.References
{
	public interface IReference
	{
        string TableName { get; }
        string[] FieldNames { get; }
		
		/// <summary>
		/// In XPTable.GetGroup, a record belongs to a group when its Group_ID equals that group's
		/// Id, or equals 0 for the top level.
		/// </summary>
		uint Group_ID();

		uint Id { get; }
		string Name { get; set; }
		string Code{ get; set; }
		string FullName { get; set; }
		
		bool Is_Group { get; set; }

		void set_GroupId(uint id);
		bool Edit(Form Owner);
		bool IsParent(IReference parent);
		void Update();
		bool Save();
		string ToString();
        IReference Parent { get; }
        StorageNetExt Storage { get; set; }
    }
    public interface IReferenceList
    {
        CompareType SortMode { get; set; }
        IReference SelectedItem { get; }
        IReference Add(uint groupId);
        IReference AddGroup(uint groupId);
        void Remove(IReference value);
        /// <summary>
        /// The XPTable implementation returns null for a null ID instead of searching.
        /// </summary>
        IReference GetReference(uint? ID);
        List<IReference> GetGroup(IReference Group);
        System.Windows.Forms.DialogResult Show(Form Owner = null, bool Select = false, uint Beginning = 0);

        void Refresh();
        Type GetListType { get; }
    }
    internal delegate bool RefDB(IReference Item);

    public enum CompareType
    {
        byCode,
        byCodeDesc,
        byFullName,
        byFullNameDesc
    }

    public enum AddinParamsTypes
    {
        Строка,
        Число,
        Дата
    }
}
