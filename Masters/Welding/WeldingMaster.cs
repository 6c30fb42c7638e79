/*
 * Keeps one copy of the group, function and material lists and passes every change on to five
 * sub-controls: materials, media, heating, clamp and load. Group edits are routed by group type:
 * node groups go to clamp, load, heating and media; 2D element groups go only to media; 3D element
 * groups go to materials and heating. When the planner raises its bounds event, the grid lines of
 * the five controls and any held-back heating conditions are joined and passed to
 * RaiseGenerateConditionsEvent. Loading runs the other way: InitialGroupFilling sets the groups,
 * and SetDataFromConditionsStrings sorts saved condition strings by data name and gives each
 * control its own lines.
 */
using MasterInterface;
using MasterInterface.Interfaces;
using Masters.Interfaces;
using Masters.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Masters.Welding
{
    public partial class WeldingMaster : BaseMaster, IGroupHandling, IMasterInterface, ILicenseMaster, IMaterialsHandling, IFunctionsHandling, IPreparedDataLoader, IBaseMasterInterface
    {
        #region Fields
        /// <summary>
        /// Heating conditions whose second token ends with the script marker checked in
        /// SetDataFromConditionsStrings; they skip the heating grid and are added unchanged at the
        /// end of the collected output.
        /// </summary>
        List<string> restConds = new();
        /// <summary>
        /// Group names keyed by type, then by number. AddGroup, RenameGroup and DeleteGroup index
        /// groups[type] directly, so the inner dictionary for that type must be present, as
        /// InitialGroupFilling provides; DeleteAllGroups removes every inner dictionary.
        /// </summary>
        Dictionary<GroupType, Dictionary<int, string>> groups = new();
        List<string> functions = new();
        List<string> materials = new();
        #endregion

        #region Constructor
        public WeldingMaster()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Props
        public override string MasterName => Resources.WeldingMaster_Сварка;
        public string LicenseModuleName => Resources.WeldMRF_License;
        #endregion

        #region Public Methods
        public event EventHandler<EventArgs> OnGroupsRequested;
        public event EventHandler<EventArgs> OnFunctionsRequested;
        public event EventHandler<EventArgs> OnMaterialsRequested;
        public event EventHandler<EventArgs> PreparedDataLoaded;

        public void SetMotionTimeCalculation(Func<string, float> func)
        {
            // The heating control receives the caller's function as is; it maps a string to a
            // float.
            weldingHeatingControl1.CalculateHeatSourceMotionTime = func;
        }

        public void AddGroup(GroupType type, int number, string groupName)
        {
            // Indexer assignment adds a new entry or overwrites the name stored under an existing
            // number.
            groups[type][number] = groupName;
            // Types other than Node, Element2D and Element3D are stored but reach no control.
            switch (type)
            {
                case GroupType.Node:
                    clampControl1.AddGroup(groupName);
                    loadControl1.AddGroup(groupName);
                    weldingHeatingControl1.AddNodeGroup(groupName);
                    weldingMediaControl1.AddNodeGroup(groupName);
                    break;
                case GroupType.Element2D:
                    weldingMediaControl1.AddElement2DGroup(groupName);
                    break;
                case GroupType.Element3D:
                    materialsControl1.AddGroup(type, groupName);
                    weldingHeatingControl1.AddElement3DGroup(groupName);
                    break;
            }
        }

        public void RenameGroup(GroupType type, int number, string newName)
        {
            // The old name is read before it is overwritten, because the controls are given both
            // names; a number that is not present throws KeyNotFoundException.
            var oldName = groups[type][number];
            groups[type][number] = newName;
            switch (type)
            {
                case GroupType.Node:
                    clampControl1.RenameGroup(oldName, newName);
                    loadControl1.RenameGroup(oldName, newName);
                    weldingHeatingControl1.RenameNodeGroup(oldName, newName);
                    weldingMediaControl1.RenameNodeGroup(oldName, newName);
                    break;
                case GroupType.Element2D:
                    weldingMediaControl1.RenameElement2DGroup(oldName, newName);
                    break;
                case GroupType.Element3D:
                    materialsControl1.RenameGroup(type, oldName, newName);
                    weldingHeatingControl1.RenameElement3DGroup(oldName, newName);
                    break;
            }
        }

        public void DeleteGroup(GroupType type, int number)
        {
            // The name is captured before removal so the controls can be told which entry to drop.
            var groupName = groups[type][number];
            groups[type].Remove(number);
            switch (type)
            {
                case GroupType.Node:
                    clampControl1.DeleteGroup(groupName);
                    loadControl1.DeleteGroup(groupName);
                    weldingHeatingControl1.DeleteNodeGroup(groupName);
                    weldingMediaControl1.DeleteNodeGroup(groupName);
                    break;
                case GroupType.Element2D:
                    weldingMediaControl1.DeleteElement2DGroup(groupName);
                    break;
                case GroupType.Element3D:
                    materialsControl1.DeleteGroup(type, groupName);
                    weldingHeatingControl1.DeleteElement3DGroup(groupName);
                    break;
            }
        }

        public void DeleteAllGroups()
        {
            groups.Clear();
            materialsControl1.DeleteAllGroups();
            clampControl1.DeleteAllGroups();
            loadControl1.DeleteAllGroups();
            weldingHeatingControl1.DeleteAllGroups();
            weldingMediaControl1.DeleteAllGroups();
        }

        public void SetFunctions(IEnumerable<string> functions)
        {
            // The materials control is not given the functions; the other four controls each
            // receive the same enumerable.
            this.functions.Clear();
            this.functions.AddRange(functions);
            clampControl1.SetFunctions(functions);
            loadControl1.SetFunctions(functions);
            weldingHeatingControl1.SetFunctions(functions);
            weldingMediaControl1.SetFunctions(functions);
        }

        public void SetMaterials(IEnumerable<string> materials)
        {
            this.materials.Clear();
            this.materials.AddRange(materials);
            materialsControl1.SetMaterials(materials);
        }
        #endregion

        private void GenerateBoundStrings()
        {
            // Runs when the planner raises GenerateBoundsEvent, which is wired up in
            // InitializeComponent.
            RaiseGenerateConditionsEvent(CollectSubMastersPreparedDataStrings());
        }

        private string[] CollectSubMastersPreparedDataStrings()
        {
            // The output order is materials, media, heating, clamp, load, then the held-back
            // conditions; GetPreparedConditionStrings returns the same sequence.
            var dataList = new List<string>();
            dataList.AddRange(materialsControl1.GetDataGridLines());
            dataList.AddRange(weldingMediaControl1.GetDataGridLines());
            dataList.AddRange(weldingHeatingControl1.GetDataGridLines());
            dataList.AddRange(clampControl1.GetDataGridLines());
            dataList.AddRange(loadControl1.GetDataGridLines());
            dataList.AddRange(restConds);
            return dataList.ToArray();
        }

        #region IPreparedDataLoader Impl
        public void InitialGroupFilling(Dictionary<GroupType, Dictionary<int, string>> groups)
        {
            // Stores the caller's dictionary itself, not a copy, so later group edits change it
            // too. It must hold Node, Element2D and Element3D keys, or a lookup below throws
            // KeyNotFoundException.
            this.groups = groups;
            materialsControl1.SetGroups(groups[GroupType.Element3D].Values.Select(x => Tuple.Create(GroupType.Element3D, x)));
            loadControl1.SetGroups(groups[GroupType.Node].Values);
            clampControl1.SetGroups(groups[GroupType.Node].Values);
            weldingHeatingControl1.SetNodeGroups(groups[GroupType.Node].Values);
            weldingHeatingControl1.SetElement3DGroups(groups[GroupType.Element3D].Values);
            weldingMediaControl1.SetNodeGroups(groups[GroupType.Node].Values);
            weldingMediaControl1.SetElement2DGroups(groups[GroupType.Element2D].Values);
        }
        public void SetDataFromConditionsStrings(IEnumerable<string> conditions)
        {
            // Cleared first so that repeated loads do not build up held-back conditions.
            restConds.Clear();
            // One bucket per control, keyed by its DataName; a condition whose prefix matches no
            // key throws KeyNotFoundException at the lookup below.
            var dict = new Dictionary<string, List<string>>
            {
                { materialsControl1.DataName, new() },
                { clampControl1.DataName, new() },
                { loadControl1.DataName, new() },
                { weldingHeatingControl1.DataName, new() },
                { weldingMediaControl1.DataName, new() }
            };
            foreach (var condition in conditions)
            {
                // "Name : a b" becomes ["Name", "a b"]; only the first two parts are used, and a
                // string without the separator throws IndexOutOfRangeException.
                var splitted = condition.Split(" : ");
                // Split() breaks on whitespace and ElementAt(1) takes the second token, so a line
                // with fewer than two tokens throws; a matching heating line is kept whole in
                // restConds.
                if (splitted[0] == weldingHeatingControl1.DataName && splitted[1].Split().ElementAt(1).EndsWith(".py,X=VAR,Y=VAR,Z=VAR"))
                {
                    restConds.Add(condition);
                    continue;
                }
                dict[splitted[0]].Add(splitted[1]);
            }
            // Every control receives its list, even an empty one, which replaces its rows with
            // whatever this load supplied.
            materialsControl1.Set_DataGridLines(dict[materialsControl1.DataName]);
            clampControl1.Set_DataGridLines(dict[clampControl1.DataName]);
            loadControl1.Set_DataGridLines(dict[loadControl1.DataName]);
            weldingHeatingControl1.Set_DataGridLines(dict[weldingHeatingControl1.DataName]);
            weldingMediaControl1.Set_DataGridLines(dict[weldingMediaControl1.DataName]);
        }
        #endregion
        public string[] GetPreparedConditionStrings()
        {
            // Returns the same strings the bounds event sends, without raising the event.
            return CollectSubMastersPreparedDataStrings();
        }
    }
}
