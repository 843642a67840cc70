/*
 * Defines the brand entity of the CPSLocalModel conceptual model: an Entity Framework EntityObject
 * keyed by the non-null integer BrandID, with an optional BrandName, serializable both by the
 * binary formatter and by data contracts that preserve references.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace ElreVio
{
    /// <summary>
    /// 品牌
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "CPSLocalModel", Name = "CPSBrand")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class CPSBrand : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int BrandID { get; set; }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string BrandName { get; set; }
    }
}
