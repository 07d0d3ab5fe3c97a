/*
 * Holds one part record as plain settable properties, each backed by its own private field with no
 * checks or conversions. The service in this document builds these objects from query results, and
 * it sets the defaults. Text values default to an empty string rather than null, and dates to
 * DateTime.MinValue. Numbers default to zero and flags to false when the source item lacks them.
 */
using System;

namespace InnovatorPartBdc.BdcModel1{
    /// <summary>
    /// Plain data holder with the implicit public parameterless constructor, which lets the service
    /// fill it through an object initializer. Nothing here keeps fields consistent with one
    /// another.
    /// </summary>
    public class InnovatorPartEntity
    {
        private string _Classification;
        private string _ConfigId;
        /// <summary>
        /// Cost and Weight are decimal, so the parsed text keeps its exact digits; an absent value
        /// becomes 0.
        /// </summary>
        private decimal _Cost;
        private string _CostBasis;
        private string _CreatedById;
        /// <summary>
        /// The DateTime fields hold DateTime.MinValue when the source item had no value. A caller
        /// should read that value as not set rather than as a real date.
        /// </summary>
        private System.DateTime _CreatedOn;
        private string _Css;
        private string _CurrentState;
        private string _Description;
        private System.DateTime _EffectiveDate;
        /// <summary>
        /// Generation is parsed as an int and is 0 when the source item has no value.
        /// </summary>
        private int _Generation;
        /// <summary>
        /// Id is the key ReadItem matches on, comparing without regard to case. It comes from an
        /// attribute of the source item rather than a property, and is an empty string when that
        /// attribute is absent.
        /// </summary>
        private string _Id;
        /// <summary>
        /// Each boolean flag is true only when the source value was exactly the text 1; an absent
        /// or any other value gives false.
        /// </summary>
        private bool _IsCurrent;
        private bool _IsReleased;
        private string _ItemNumber;
        private string _KeyedName;
        private string _LockedById;
        private string _MajorRev;
        private string _MakeBuy;
        private string _ManagedById;
        private string _MinorRev;
        private string _ModifiedById;
        private System.DateTime _ModifiedOn;
        private string _Name;
        private bool _NewVersion;
        private bool _NotLockable;
        private string _OwnedById;
        private string _PartNumber;
        private string _PermissionId;
        private System.DateTime _ReleaseDate;
        private string _Revision;
        private string _State;
        private System.DateTime _SupersededDate;
        /// <summary>
        /// Type, like Id, is taken from an attribute of the source item rather than from a
        /// property.
        /// </summary>
        private string _Type;
        private string _Unit;
        private decimal _Weight;
        private string _WeightBasis;

        /// <summary>
        /// Every property is a straight pass-through to its field, so setting one has no side
        /// effects and validates nothing.
        /// </summary>
        public string Classification { get => _Classification; set => _Classification = value; }
        public string ConfigId { get => _ConfigId; set => _ConfigId = value; }
        public decimal Cost { get => _Cost; set => _Cost = value; }
        public string CostBasis { get => _CostBasis; set => _CostBasis = value; }
        public string CreatedById { get => _CreatedById; set => _CreatedById = value; }
        public DateTime CreatedOn { get => _CreatedOn; set => _CreatedOn = value; }
        public string Css { get => _Css; set => _Css = value; }
        public string CurrentState { get => _CurrentState; set => _CurrentState = value; }
        public string Description { get => _Description; set => _Description = value; }
        public DateTime EffectiveDate { get => _EffectiveDate; set => _EffectiveDate = value; }
        public int Generation { get => _Generation; set => _Generation = value; }
        public string Id { get => _Id; set => _Id = value; }
        public bool IsCurrent { get => _IsCurrent; set => _IsCurrent = value; }
        public bool IsReleased { get => _IsReleased; set => _IsReleased = value; }
        public string ItemNumber { get => _ItemNumber; set => _ItemNumber = value; }
        public string KeyedName { get => _KeyedName; set => _KeyedName = value; }
        public string LockedById { get => _LockedById; set => _LockedById = value; }
        public string MajorRev { get => _MajorRev; set => _MajorRev = value; }
        public string MakeBuy { get => _MakeBuy; set => _MakeBuy = value; }
        public string ManagedById { get => _ManagedById; set => _ManagedById = value; }
        public string MinorRev { get => _MinorRev; set => _MinorRev = value; }
        public string ModifiedById { get => _ModifiedById; set => _ModifiedById = value; }
        public DateTime ModifiedOn { get => _ModifiedOn; set => _ModifiedOn = value; }
        public string Name { get => _Name; set => _Name = value; }
        public bool NewVersion { get => _NewVersion; set => _NewVersion = value; }
        public bool NotLockable { get => _NotLockable; set => _NotLockable = value; }
        public string OwnedById { get => _OwnedById; set => _OwnedById = value; }
        public string PartNumber { get => _PartNumber; set => _PartNumber = value; }
        public string PermissionId { get => _PermissionId; set => _PermissionId = value; }
        public DateTime ReleaseDate { get => _ReleaseDate; set => _ReleaseDate = value; }
        public string Revision { get => _Revision; set => _Revision = value; }
        public string State { get => _State; set => _State = value; }
        public DateTime SupersededDate { get => _SupersededDate; set => _SupersededDate = value; }
        public string Type { get => _Type; set => _Type = value; }
        public string Unit { get => _Unit; set => _Unit = value; }
        public decimal Weight { get => _Weight; set => _Weight = value; }
        public string WeightBasis { get => _WeightBasis; set => _WeightBasis = value; }
    }
}
