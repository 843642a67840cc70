-- Tables of the program's database (SQLite), one per entity set, one column per property.
-- Applied when the database file is new.

-- 账号与权限
CREATE TABLE LoginUser (uid INTEGER PRIMARY KEY, Account TEXT NOT NULL, PassWord TEXT NOT NULL, userType INTEGER NOT NULL DEFAULT 0);
CREATE TABLE LoginPermissions (pid INTEGER PRIMARY KEY, pname TEXT NOT NULL, Description TEXT);
CREATE TABLE UserPermRelation (uid INTEGER NOT NULL, pid INTEGER NOT NULL, PRIMARY KEY (uid, pid));

-- 订单、批次、配货、送货 (CoreBusinessEntities)
CREATE TABLE [Batch] ([id] INTEGER PRIMARY KEY, [BatchNumber] TEXT, [BatchStatus] TEXT, [OrderCount] INTEGER, [GoodsCount] INTEGER, [BatchDate] DATETIME, [Operater] TEXT, [ImportOrderCount] INTEGER, [ImportGoodsCount] INTEGER, [ImportDate] DATETIME);
CREATE TABLE [Operator] ([id] INTEGER PRIMARY KEY, [op_name] TEXT, [op_phone] TEXT, [op_limit] TEXT, [op_pwd] TEXT, [RealName] TEXT);
CREATE TABLE [Order] ([OrderID] INTEGER PRIMARY KEY, [OrderSN] INTEGER, [UserID] INTEGER, [OrderStatus] TEXT, [PayStatus] INTEGER, [ShippingStatus] INTEGER, [Consignee] TEXT, [Address] TEXT, [Zipcode] TEXT, [Tel] TEXT, [Mobile] TEXT, [Email] TEXT, [BestTime] TEXT, [AddTime] DATETIME, [PayTime] DATETIME, [ShippingTime] DATETIME, [ConfirmTime] DATETIME, [PostScript] TEXT, [PayName] TEXT, [ShippingName] TEXT, [Integral] INTEGER, [OrderAmount] NUMERIC, [credits] INTEGER, [Remark] TEXT, [invoice] INTEGER, [OpLog] TEXT, [RunningNumber] TEXT, [PaymentForGoods] NUMERIC, [Fare] NUMERIC, [Coupons] NUMERIC, [UseBalance] NUMERIC, [provinceID] TEXT, [cityID] TEXT, [areaID] TEXT, [ShippingFee] NUMERIC, [OnlinePayType] TEXT, [OnlinePayUrl] TEXT, [BasicFee] NUMERIC, [StepFee] NUMERIC, [BatchNumber] TEXT, [buyer] TEXT);
CREATE TABLE [OrderBrandPresent] ([OrderSN] INTEGER, [Amount] INTEGER, [Goodssn] TEXT, [OrderBrandPresentID] INTEGER PRIMARY KEY, [PresentName] TEXT, [BatchNumber] TEXT, [BarCode] TEXT, [StockStatus] TEXT, [AllotItemCount] INTEGER);
CREATE TABLE [OrderDetail] ([ItemID] INTEGER PRIMARY KEY, [GoodsName] TEXT, [GoodsNumber] INTEGER, [ShopPrice] NUMERIC, [OrderSN] INTEGER, [GoodsSn] TEXT, [Integral] INTEGER, [BatchNumber] TEXT, [StockStatus] TEXT, [BarCode] TEXT, [AllotItemCount] INTEGER);
CREATE TABLE [OrderOpe] ([OpeID] INTEGER PRIMARY KEY, [OrderSN] INTEGER, [OpeUser_id] INTEGER, [OpeUser_name] TEXT, [OpeUser_Phone] TEXT, [OrderStatus] TEXT, [Note] TEXT, [OrderOpeTime] DATETIME, [ShipingNo] TEXT);
CREATE TABLE [TakeGoods] ([id] INTEGER PRIMARY KEY, [GoodsSn] TEXT, [GoodsName] TEXT, [BrandID] INTEGER, [TopCategoryID] INTEGER, [BatchNumber] TEXT, [TGStatus] TEXT, [DispatctArea] TEXT, [BarCode] TEXT, [ItemCount] INTEGER, [CategoryID] INTEGER, [TakeItemCount] INTEGER);
CREATE TABLE [AlloInfo] ([id] INTEGER PRIMARY KEY);
CREATE TABLE [TempOrderDetail] ([ItemID] INTEGER PRIMARY KEY, [GoodsName] TEXT, [GoodsNumber] INTEGER, [ShopPrice] NUMERIC, [OrderSN] INTEGER, [GoodsSn] TEXT, [Integral] INTEGER, [BatchNumber] TEXT, [StockStatus] TEXT, [BarCode] TEXT, [AllotItemCount] INTEGER);
CREATE TABLE [TempOrderBrandPresent] ([OrderSN] INTEGER, [Amount] INTEGER, [Goodssn] TEXT, [OrderBrandPresentID] INTEGER PRIMARY KEY, [PresentName] TEXT, [BatchNumber] TEXT, [BarCode] TEXT, [AllotItemCount] INTEGER);
CREATE TABLE [FinishOrder] ([Id] INTEGER PRIMARY KEY, [DriversName] TEXT, [DriversPhone] TEXT, [GetTime] DATETIME, [CrossTime] DATETIME, [State] TEXT, [OrderSN] INTEGER, [EDSN] TEXT);
CREATE TABLE [OrderBill] ([BID] INTEGER PRIMARY KEY, [OrderSN] INTEGER, [Consignee] TEXT, [AddTime] DATETIME, [AllTotal] NUMERIC, [FarePrice] NUMERIC, [AllAccount] NUMERIC, [ActualTotal] NUMERIC, [ConAccount] NUMERIC, [ReMark] TEXT, [State] TEXT, [DriverName] TEXT, [PayTime] DATETIME);
CREATE TABLE [TakeHelp] ([ID] INTEGER PRIMARY KEY, [DriverName] TEXT, [NowTime] TEXT, [IsTrue] TEXT);
CREATE TABLE [OrderRemark] ([Id] INTEGER PRIMARY KEY, [CustomerName] TEXT, [AddTime] DATETIME, [OrderContent] TEXT, [OrderSn] INTEGER);
CREATE TABLE [ExchangeOrder] ([ID] INTEGER PRIMARY KEY, [ExchangeID] TEXT, [provinceID] INTEGER, [cityID] INTEGER, [areaID] INTEGER, [Address] TEXT, [Consignee] TEXT, [Mobile] TEXT, [Phone] TEXT, [ReMark] TEXT, [State] TEXT, [RelatedOrderID] INTEGER, [UserID] INTEGER, [AddTime] DATETIME, [ShippingPice] NUMERIC, [AllTotal] NUMERIC, [TakeType] TEXT, [Price] NUMERIC);
CREATE TABLE [ExchangeOrderDetail] ([ID] INTEGER PRIMARY KEY, [EID] TEXT, [TGoodsSn] TEXT, [TGoodsNumber] INTEGER, [TGoodsName] TEXT, [TType] TEXT, [TPrice] NUMERIC, [TAllTotal] NUMERIC, [AllTotal] NUMERIC, [ApplyId] INTEGER, [State] TEXT);
CREATE TABLE [TakeExchangeOrder] ([ID] INTEGER PRIMARY KEY, [EID] INTEGER, [KID] TEXT, [DriverName] TEXT, [TakeTime] DATETIME, [CrossTime] DATETIME, [State] TEXT, [ActualTotal] NUMERIC);
CREATE TABLE [CheckOutOrder] ([id] INTEGER PRIMARY KEY, [ShouldAccept] NUMERIC, [RealAccept] NUMERIC, [PosPrice] NUMERIC, [XianPrice] NUMERIC, [DaiJinPrice] NUMERIC, [AliPay] NUMERIC, [HuanPay] NUMERIC, [CancelPrice] NUMERIC, [ExchangePrice] NUMERIC, [ShouldNumber] INTEGER, [RealNumber] INTEGER, [CancelNumber] INTEGER, [DriversName] TEXT, [AddTime] DATETIME, [daiPayPrice] NUMERIC, [chinaPayPrice] NUMERIC, [cashPayPrice] NUMERIC);
CREATE TABLE [OrderRecord] ([ID] INTEGER PRIMARY KEY, [orderSn] TEXT, [goodsSn] TEXT, [oldNum] INTEGER, [nowNum] INTEGER, [AddTime] DATETIME, [goodsName] TEXT, [barCode] TEXT);

-- 会员资金与积分 (ExamineEntities)
CREATE TABLE [ForumCash] ([id] INTEGER PRIMARY KEY, [memberId] INTEGER, [account] TEXT, [addTime] DATETIME, [point] INTEGER, [ToType] INTEGER, [Remarks] TEXT);
CREATE TABLE [ForumExchange] ([id] INTEGER PRIMARY KEY, [MemberID] INTEGER, [IsCheck] INTEGER, [Remarks] TEXT, [Addtime] DATETIME, [type] INTEGER, [Point] INTEGER, [MemberAccount] TEXT);
CREATE TABLE [GoodsInfos] ([ID] INTEGER PRIMARY KEY, [MemberID] INTEGER, [Price] NUMERIC, [Remarks] TEXT, [Addtime] DATETIME, [otherMark] TEXT, [cashType] INTEGER);
CREATE TABLE [MembersInfo] ([MemberID] INTEGER PRIMARY KEY, [Account] TEXT, [PassWord] TEXT, [RealName] TEXT, [Sex] TEXT, [Email] TEXT, [Mobile] TEXT, [Phone] TEXT, [PostCode] TEXT, [Province] INTEGER, [City] INTEGER, [Country] INTEGER, [Address] TEXT, [QQ] TEXT, [RegisterTime] DATETIME, [Source] TEXT, [ImageUrl] TEXT, [Price] NUMERIC, [Recommend] TEXT, [Birthday] DATETIME, [BabyBirthday] DATETIME, [RebateCount] INTEGER);
CREATE TABLE [PointOperDetail] ([DetailID] INTEGER PRIMARY KEY, [DetailTime] DATETIME, [OperPoint] INTEGER, [OperState] TEXT, [Handler] TEXT, [OperRemark] TEXT, [MemberID] INTEGER);
CREATE TABLE [ToCash] ([ID] INTEGER PRIMARY KEY, [MemberID] INTEGER, [Price] INTEGER, [IsCheck] INTEGER, [Remarks] TEXT, [Addtime] DATETIME);
CREATE TABLE [MemberRefundCash] ([id] INTEGER PRIMARY KEY, [orderSn] TEXT, [orderPrice] NUMERIC, [memberId] INTEGER, [AddTime] DATETIME, [adminName] TEXT, [MemberAccount] TEXT, [remark] TEXT);

-- 商城订单服务 (stand-in: BackOrderService)
CREATE TABLE [BackOrder] ([OrderID] INTEGER PRIMARY KEY, [OrderSN] INTEGER, [UserID] INTEGER, [OrderStatus] TEXT, [PayStatus] INTEGER, [ShippingStatus] INTEGER, [Consignee] TEXT, [Address] TEXT, [Zipcode] TEXT, [Tel] TEXT, [Mobile] TEXT, [Email] TEXT, [BestTime] TEXT, [AddTime] DATETIME, [PayTime] DATETIME, [ShippingTime] DATETIME, [ConfirmTime] DATETIME, [PostScript] TEXT, [PayName] TEXT, [ShippingName] TEXT, [Integral] INTEGER, [OrderAmount] NUMERIC, [credits] INTEGER, [Remark] TEXT, [invoice] INTEGER, [OpLog] TEXT, [RunningNumber] TEXT, [PaymentForGoods] NUMERIC, [Fare] NUMERIC, [Coupons] NUMERIC, [UseBalance] NUMERIC, [provinceID] TEXT, [cityID] TEXT, [areaID] TEXT, [ShippingFee] NUMERIC, [OnlinePayType] TEXT, [OnlinePayUrl] TEXT, [BasicFee] NUMERIC, [StepFee] NUMERIC, [buyer] TEXT);
CREATE TABLE [BackOrderDetail] ([ItemID] INTEGER PRIMARY KEY, [OrderSN] INTEGER, [GoodsName] TEXT, [GoodsSn] TEXT, [GoodsNumber] INTEGER, [ShopPrice] NUMERIC, [Integral] INTEGER);
CREATE TABLE [BackOrderBrandPresent] ([OrderBrandPresentID] INTEGER PRIMARY KEY, [OrderSN] INTEGER, [Goodssn] TEXT, [PresentName] TEXT, [Amount] INTEGER);
CREATE TABLE [BackOrderOpe] ([OpeID] INTEGER PRIMARY KEY, [OrderSN] INTEGER, [OrderStatus] TEXT, [StepName] TEXT, [Note] TEXT, [OpeUser_id] INTEGER, [OpeUser_name] TEXT, [OpeUser_Phone] TEXT, [OrderOpeTime] DATETIME);

-- 地区服务 (stand-in: PSAService)
CREATE TABLE [District] ([AreaCode] TEXT PRIMARY KEY, [AreaName] TEXT);

-- 商品服务 (stand-in: wwwService)
CREATE TABLE [BasicGoodsList] ([GoodsSN] TEXT PRIMARY KEY, [TopCategoryID] INTEGER, [BrandID] INTEGER, [CategoryID] INTEGER);
CREATE TABLE [Brand] ([BrandID] INTEGER PRIMARY KEY, [BrandName] TEXT);

-- 评价服务 (stand-in: EvaluateService)
CREATE TABLE [EvaluateAllowable] ([eaid] INTEGER PRIMARY KEY, [MemberID] INTEGER, [OrderID] INTEGER, [GoodsID] TEXT, [AchieveTime] DATETIME);
CREATE TABLE [Evaluate] ([eid] INTEGER PRIMARY KEY, [MemberID] INTEGER, [OrderId] INTEGER, [GoodsID] TEXT, [GoodsScore] INTEGER, [Content] TEXT, [CommentTime] DATETIME);
CREATE TABLE [MallScores] ([sid] INTEGER PRIMARY KEY, [MemberID] INTEGER, [Score] INTEGER, [Content] TEXT, [Created] DATETIME);
CREATE TABLE [WelraRiaReplys] ([rid] INTEGER PRIMARY KEY, [eid] INTEGER, [ReplyContent] TEXT, [ReplyTime] DATETIME);

-- 咨询服务 (stand-in: ConsultService)
CREATE TABLE [Consult] ([ConsultID] INTEGER PRIMARY KEY, [MemberID] INTEGER, [GoodsID] TEXT, [Content] TEXT, [ConsultTime] DATETIME, [State] INTEGER);
CREATE TABLE [ConsultReply] ([RID] INTEGER PRIMARY KEY, [CID] INTEGER, [ReplyContent] TEXT, [ReplyTime] DATETIME);

-- 流水号服务 (stand-in: ProduceDataService)：各表的下一个编号，由表中已有的最大编号得出
CREATE VIEW [SqlTableGrowth] AS
    SELECT 'EvaluateAllowable' AS [TableName], ifnull(max([eaid]), 0) + 1 AS [Number] FROM [EvaluateAllowable]
    UNION ALL SELECT 'WelraRiaReplys', ifnull(max([rid]), 0) + 1 FROM [WelraRiaReplys];
CREATE TRIGGER [SqlTableGrowth_Update] INSTEAD OF UPDATE ON [SqlTableGrowth] BEGIN SELECT 1; END;

-- 会员服务 (stand-in: MemberManager)
CREATE TABLE [MemberLevel] ([MemberID] INTEGER PRIMARY KEY, [LevelCode] INTEGER, [LevelName] TEXT);
CREATE TABLE [LevelConfig] ([LevelCode] INTEGER PRIMARY KEY, [LevelName] TEXT, [MinAmount] NUMERIC);
CREATE TABLE [MemberReserve] ([RID] INTEGER PRIMARY KEY, [state] TEXT, [ReserveDate] DATETIME, [MemberId] INTEGER, [GoodsId] TEXT, [GoodsName] TEXT, [Number] INTEGER, [Mobile] TEXT);
CREATE TABLE [TempMemberReserve] ([RID] INTEGER PRIMARY KEY, [state] TEXT, [ReserveDate] DATETIME, [AddTime] DATETIME, [MemberId] INTEGER, [GoodsId] TEXT, [GoodsName] TEXT, [Number] INTEGER, [Mobile] TEXT);
CREATE TABLE [MemberGifts] ([ID] INTEGER PRIMARY KEY, [GiftsName] TEXT, [GiftsSN] TEXT, [Type] TEXT, [GiftDetail] TEXT, [Condition] TEXT, [ImageUrl] TEXT, [GiftNum] INTEGER, [Integral] INTEGER, [Weight] NUMERIC);
CREATE TABLE [MemberExchange] ([ID] INTEGER PRIMARY KEY, [MemberID] INTEGER, [GiftsSN] TEXT, [GiftsName] TEXT, [Number] INTEGER, [Integral] INTEGER, [Consignee] TEXT, [Address] TEXT, [Mobile] TEXT, [State] TEXT, [AddTime] DATETIME, [Fare] NUMERIC);
-- 会员的退换货申请 (stand-in: ApplyService 的 ExchangeOrder)
CREATE TABLE [ShopExchangeOrder] ([ID] INTEGER PRIMARY KEY, [OrderSn] INTEGER, [GoodsSn] TEXT, [GoodsName] TEXT, [GoodsNumber] INTEGER, [AllTotal] NUMERIC, [TakeType] INTEGER, [Consignee] TEXT, [Mobile] TEXT, [Phone] TEXT, [Address] TEXT, [Description] TEXT, [State] INTEGER, [Explained] TEXT, [OID] INTEGER, [AddTime] DATETIME, [CrossTime] DATETIME, [UserID] INTEGER, [provinceID] INTEGER, [cityID] INTEGER, [areaID] INTEGER, [CType] TEXT, [Price] NUMERIC);
-- 删除的预约留在 TempMemberReserve，AddTime 为删除时间
CREATE TRIGGER [MemberReserve_Delete] AFTER DELETE ON [MemberReserve] BEGIN
    INSERT OR REPLACE INTO [TempMemberReserve] ([RID], [state], [ReserveDate], [AddTime], [MemberId], [GoodsId], [GoodsName], [Number], [Mobile])
    VALUES (old.[RID], old.[state], old.[ReserveDate], strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'), old.[MemberId], old.[GoodsId], old.[GoodsName], old.[Number], old.[Mobile]);
END;

-- 商品价格与促销 (SQL 直接读取)
CREATE TABLE [Goods] ([GoodsSN] TEXT PRIMARY KEY, [GoodsName] TEXT, [ShopPrice] DECIMAL);
CREATE TABLE [SpecialSpecial] ([ID] INTEGER PRIMARY KEY, [GoodsSN] TEXT, [Price] DECIMAL CHECK (typeof([Price]) <> 'text'), [StartTime] DATETIME CHECK (datetime([StartTime]) IS NOT NULL OR [StartTime] IS NULL), [EndTime] DATETIME CHECK (datetime([EndTime]) IS NOT NULL OR [EndTime] IS NULL), [MaxCount] INTEGER CHECK (typeof([MaxCount]) <> 'text'));
CREATE TABLE [VerticalReduction] ([ID] INTEGER PRIMARY KEY, [GoodsSN] TEXT, [MeetPrice] DECIMAL CHECK (typeof([MeetPrice]) <> 'text'), [MeetCount] INTEGER CHECK (typeof([MeetCount]) <> 'text'), [ReductionPrice] DECIMAL CHECK (typeof([ReductionPrice]) <> 'text'), [StartTime] DATETIME CHECK (datetime([StartTime]) IS NOT NULL OR [StartTime] IS NULL), [EndTime] DATETIME CHECK (datetime([EndTime]) IS NOT NULL OR [EndTime] IS NULL));
CREATE TABLE [BuyMorePreferential] ([ID] INTEGER PRIMARY KEY, [GoodsSN] TEXT, [MeetCount] INTEGER, [PreferentialPrice] DECIMAL, [StartTime] DATETIME, [EndTime] DATETIME);

-- 送货记录 (SQL 直接写入)
CREATE TABLE [OrderOpeDetail] ([OrderSN] INTEGER, [DriverName] TEXT, [OpeTime] TEXT, [EDSN] TEXT);

-- 库存 (SQL 直接读取)
CREATE TABLE [GoodsOrg] ([PluCode] TEXT, [OrgCode] TEXT, [GCount] INTEGER, [CCount] INTEGER);
CREATE TABLE [GoodsView] ([PluCode] TEXT PRIMARY KEY, [MainBarCode] TEXT);
CREATE TABLE [PluPack] ([PackCode] TEXT, [PluCode] TEXT, [Counts] INTEGER);
CREATE TABLE [Item] ([OrgCode] TEXT, [PluCode] TEXT, [PluQty] INTEGER);

-- 管理员账号
INSERT INTO LoginUser (Account, PassWord, userType) VALUES ('admin', 'admin', 0);
