using System.Data.Objects;
using System.Data.EntityClient;

namespace ElreVio
{
    /// <summary>
    /// Object context for the "ExamineEntities" container. Each entity set below is created on
    /// first read and then reused for the life of this context instance.
    /// </summary>
    public class ExamineEntities : ObjectContext
    {
        /// <summary>
        /// The "name=" prefix makes Entity Framework look up a connection string called
        /// ExamineEntities in the application configuration. The second argument must match the
        /// container name in the model.
        /// </summary>
        public ExamineEntities()
            : base("name=ExamineEntities", "ExamineEntities")
        {
            // With lazy loading on, navigation properties load on first access. That access needs
            // this context still open and not disposed.
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new ExamineEntities object using the connection string found in the 'ExamineEntities' section of the application configuration file.
        /// </summary>
        public ExamineEntities(string connectionString)
            : base(connectionString, "ExamineEntities")
        {
            // The string is passed to the base class as given, so it may be a full EntityClient
            // connection string or a "name=" reference.
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new ExamineEntities object.
        /// </summary>
        public ExamineEntities(EntityConnection connection)
            : base(connection, "ExamineEntities")
        {
            // The caller supplies the connection. The container name stays fixed, so the
            // connection's metadata must describe the same model.
            ContextOptions.LazyLoadingEnabled = true;
        }

        #region ObjectSet Properties
    
        public ObjectSet<ForumCash> ForumCash
        {
            get
            {
                // Created once and cached in the field, so every later read returns the same
                // ObjectSet instance.
                if ((_ForumCash == null))
                {
                    // The set name must match an entity set in the model's container. If it
                    // doesn't, this call fails on first access rather than at construction.
                    _ForumCash = base.CreateObjectSet<ForumCash>("ForumCash");
                }
                return _ForumCash;
            }
        }
        private ObjectSet<ForumCash> _ForumCash;
    
        public ObjectSet<ForumExchange> ForumExchange
        {
            get
            {
                if ((_ForumExchange == null))
                {
                    _ForumExchange = base.CreateObjectSet<ForumExchange>("ForumExchange");
                }
                return _ForumExchange;
            }
        }
        private ObjectSet<ForumExchange> _ForumExchange;
    
        public ObjectSet<GoodsInfos> GoodsInfos
        {
            get
            {
                if ((_GoodsInfos == null))
                {
                    _GoodsInfos = base.CreateObjectSet<GoodsInfos>("GoodsInfos");
                }
                return _GoodsInfos;
            }
        }
        private ObjectSet<GoodsInfos> _GoodsInfos;
    
        public ObjectSet<MembersInfo> MembersInfo
        {
            get
            {
                if ((_MembersInfo == null))
                {
                    _MembersInfo = base.CreateObjectSet<MembersInfo>("MembersInfo");
                }
                return _MembersInfo;
            }
        }
        private ObjectSet<MembersInfo> _MembersInfo;
    
        public ObjectSet<PointOperDetail> PointOperDetail
        {
            get
            {
                if ((_PointOperDetail == null))
                {
                    _PointOperDetail = base.CreateObjectSet<PointOperDetail>("PointOperDetail");
                }
                return _PointOperDetail;
            }
        }
        private ObjectSet<PointOperDetail> _PointOperDetail;
    
        public ObjectSet<ToCash> ToCash
        {
            get
            {
                if ((_ToCash == null))
                {
                    _ToCash = base.CreateObjectSet<ToCash>("ToCash");
                }
                return _ToCash;
            }
        }
        private ObjectSet<ToCash> _ToCash;
    
        public ObjectSet<MemberRefundCash> MemberRefundCash
        {
            get
            {
                if ((_MemberRefundCash == null))
                {
                    _MemberRefundCash = base.CreateObjectSet<MemberRefundCash>("MemberRefundCash");
                }
                return _MemberRefundCash;
            }
        }
        private ObjectSet<MemberRefundCash> _MemberRefundCash;

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ForumCash EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToForumCash(ForumCash forumCash)
        {
            // The entity enters the context in the Added state and is inserted on the next
            // SaveChanges. This has the same effect as calling ForumCash.AddObject.
            base.AddObject("ForumCash", forumCash);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ForumExchange EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToForumExchange(ForumExchange forumExchange)
        {
            base.AddObject("ForumExchange", forumExchange);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the GoodsInfos EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToGoodsInfos(GoodsInfos goodsInfos)
        {
            base.AddObject("GoodsInfos", goodsInfos);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MembersInfo EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMembersInfo(MembersInfo membersInfo)
        {
            base.AddObject("MembersInfo", membersInfo);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PointOperDetail EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPointOperDetail(PointOperDetail pointOperDetail)
        {
            base.AddObject("PointOperDetail", pointOperDetail);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ToCash EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToToCash(ToCash toCash)
        {
            base.AddObject("ToCash", toCash);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MemberRefundCash EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMemberRefundCash(MemberRefundCash memberRefundCash)
        {
            base.AddObject("MemberRefundCash", memberRefundCash);
        }

        #endregion

    }
}
