/*
 * Declares four entity classes of the CoreBusinessModel conceptual model that the
 * CoreBusinessEntities context queries and inserts: an order, a batch, an operator and an AlloInfo
 * record that holds only its key. Each class has one integer key, and Entity Framework maps every
 * EdmScalarProperty by its exact name, casing included, so renaming one, even the lower-case
 * credits or provinceID, breaks the match with the model. A non-nullable value property keeps its
 * default, 0 or DateTime.MinValue, when an entity is created and added without setting it.
 * DataContract with IsReference makes the data contract serializer write a shared entity once and
 * refer back to it.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace ElreVio
{
    /// <summary>
    /// 订单
    /// </summary>
    [EdmEntityType(NamespaceName = "CoreBusinessModel", Name = "Order")]
    [DataContract(IsReference = true)]
    [Serializable()]
    public class Order : EntityObject
    {
        /// <summary>
        /// Entity key: the context tracks at most one Order object per OrderID value, and a second
        /// object with the same key cannot be attached to it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int OrderID { get; set; }

        /// <summary>
        /// OrderSN is separate from the key and non-nullable, so an order added without setting it
        /// carries 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int OrderSN { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public int? UserID { get; set; }

        /// <summary>
        /// OrderStatus is a free string, while PayStatus and ShippingStatus are byte codes from 0
        /// to 255 or null; this class defines no meaning for any code.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string OrderStatus { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public byte? PayStatus { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public byte? ShippingStatus { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Consignee { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Address { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Zipcode { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Tel { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Mobile { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Email { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string BestTime { get; set; }

        /// <summary>
        /// Nullable, unlike Batch.ImportDate, so a missing time stays null instead of
        /// DateTime.MinValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public DateTime? AddTime { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public DateTime? PayTime { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public DateTime? ShippingTime { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public DateTime? ConfirmTime { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string PostScript { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string PayName { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string ShippingName { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public int? Integral { get; set; }

        /// <summary>
        /// OrderAmount is decimal? while the goods, fare, coupon and shipping amounts below are
        /// plain decimal, so code adding them must turn a null amount into a value; for example
        /// (o.OrderAmount ?? 0) + o.Fare gives 5.00 for a null amount and a 5.00 fare.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public decimal? OrderAmount { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public int? credits { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Remark { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public int? invoice { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string OpLog { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string RunningNumber { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public decimal PaymentForGoods { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public decimal Fare { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public decimal Coupons { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public decimal? UseBalance { get; set; }

        /// <summary>
        /// provinceID, cityID and areaID are strings, not ints, so they compare as text, and "01"
        /// and "1" do not match.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string provinceID { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string cityID { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string areaID { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public decimal ShippingFee { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string OnlinePayType { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string OnlinePayUrl { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public decimal? BasicFee { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public decimal? StepFee { get; set; }

        /// <summary>
        /// Same type as Batch.BatchNumber, a nullable string, but no property here links the two,
        /// so matching an order to a batch is a string comparison made by callers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string BatchNumber { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string buyer { get; set; }
    }

    /// <summary>
    /// 配货批次
    /// </summary>
    [EdmEntityType(NamespaceName = "CoreBusinessModel", Name = "Batch")]
    [DataContract(IsReference = true)]
    [Serializable()]
    public class Batch : EntityObject
    {
        /// <summary>
        /// Batch keys on id, not on BatchNumber, so nothing in this class stops two batches sharing
        /// a BatchNumber.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int id { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string BatchNumber { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string BatchStatus { get; set; }

        /// <summary>
        /// OrderCount, GoodsCount, ImportOrderCount and ImportGoodsCount are all non-nullable ints
        /// that start at 0 on a new Batch.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int OrderCount { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int GoodsCount { get; set; }

        /// <summary>
        /// BatchDate may be null, but ImportDate below is a non-nullable DateTime, so a Batch added
        /// without setting it holds DateTime.MinValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public DateTime? BatchDate { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Operater { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int ImportOrderCount { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int ImportGoodsCount { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public DateTime ImportDate { get; set; }
    }

    /// <summary>
    /// 送货员
    /// </summary>
    [EdmEntityType(NamespaceName = "CoreBusinessModel", Name = "Operator")]
    [DataContract(IsReference = true)]
    [Serializable()]
    public class Operator : EntityObject
    {
        /// <summary>
        /// Operator keys on id, and every other field is a nullable string, so a lookup by op_name
        /// may match no row, several rows or a null name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int id { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string op_name { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string op_phone { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string op_limit { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string op_pwd { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string RealName { get; set; }
    }

    /// <summary>
    /// 配货信息
    /// </summary>
    [EdmEntityType(NamespaceName = "CoreBusinessModel", Name = "AlloInfo")]
    [DataContract(IsReference = true)]
    [Serializable()]
    public class AlloInfo : EntityObject
    {
        /// <summary>
        /// AlloInfo exposes only its key, so a query on the AlloInfo set returns ids and nothing
        /// else.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int id { get; set; }
    }
}
