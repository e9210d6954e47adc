/*
 * Entity Framework 6 context for the MES database. It leaves the existing schema untouched and
 * reads its connection string from configuration. It builds the model from its DbSet properties:
 * reflection over those properties finds the entity types, any other type in the assembly derived
 * from one of them is excluded, and keys that naming conventions cannot find are declared
 * explicitly. EF builds this model once per context type and caches it, so the reflection runs on
 * first use rather than for each instance.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.Data.Entity;
    using System.Linq;

    /// <summary>
    /// MES 数据库上下文（connectionStrings: WELVENEXEntities）
    /// </summary>
    public class WELVENEXEntities : DbContext
    {
        /// <summary>
        /// Runs once before the first instance is created; a null initializer means EF never
        /// creates, migrates or checks the schema, so entity classes must match the existing tables
        /// and columns by hand.
        /// </summary>
        static WELVENEXEntities()
        {
            Database.SetInitializer<WELVENEXEntities>(null);
        }

        /// <summary>
        /// With the name= form, a missing entry makes EF throw rather than fall back to a database
        /// chosen by convention.
        /// </summary>
        public WELVENEXEntities()
            : base("name=WELVENEXEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // 由实体派生的模型类（如 StationModel : tb_Station）不映射
            Type[] entities = GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0]).ToArray();
            // Ignore removes every type t that some DbSet entity type e is assignable from, other
            // than e itself, so a derived class is not picked up as an inheritance subtype of its
            // base entity. The test also catches a class with its own DbSet if it derives from
            // another DbSet type. Assembly.GetTypes throws ReflectionTypeLoadException if any type
            // in the assembly cannot load, which aborts model building.
            modelBuilder.Ignore(GetType().Assembly.GetTypes().Where(t => entities.Any(e => e != t && e.IsAssignableFrom(t))));
            // 约定找不到的主键
            modelBuilder.Entity<TA_DEPT>().HasKey(p => p.GUID);
            // Composite key, RoleID then PowerID: a row is identified only by the pair.
            modelBuilder.Entity<T_Sys_RoleLinkPower>().HasKey(p => new { p.RoleID, p.PowerID });
            // T_Sys_Power has no DbSet property on this context, but Entity<T> alone adds it to
            // the model, so it is still reachable through Set<T_Sys_Power>().
            modelBuilder.Entity<T_Sys_Power>().HasKey(p => p.PowerID);
            modelBuilder.Entity<T_Sys_Users>().HasKey(p => p.UserID);
            // Convention accepts only a property named ID or the class name plus ID, which for
            // tb_Factory would be tb_FactoryID; FactoryID matches neither. Classes whose key is
            // ID, such as tb_BucketInfo, need no line here.
            modelBuilder.Entity<tb_Factory>().HasKey(p => p.FactoryID);
            modelBuilder.Entity<tb_Line>().HasKey(p => p.LineID);
            modelBuilder.Entity<tb_Machine>().HasKey(p => p.MachineID);
            modelBuilder.Entity<tb_Product>().HasKey(p => p.ProductID);
            modelBuilder.Entity<tb_ProductType>().HasKey(p => p.ProductTypeID);
            modelBuilder.Entity<tb_Bom>().HasKey(p => p.BomID);
            modelBuilder.Entity<tb_Station>().HasKey(p => p.StationID);
            modelBuilder.Entity<tb_Device>().HasKey(p => p.DeviceID);
            modelBuilder.Entity<tb_Operator>().HasKey(p => p.OperatorID);
            // Each property named here must be the real primary-key column, since Find and
            // SaveChanges use it to identify rows and nothing checks the mapping before queries
            // run.
            modelBuilder.Entity<tb_InjectionPlan>().HasKey(p => p.InjectionPlanID);
        }

        /// <summary>
        /// EF assigns a DbSet to each public settable property like these when the context is
        /// constructed; this list is also the source of the entity types read in OnModelCreating,
        /// so adding a property both exposes a table and excludes classes derived from its type.
        /// </summary>
        public virtual DbSet<TA_DEPT> TA_DEPT { get; set; }
        public virtual DbSet<T_Sys_Log> T_Sys_Log { get; set; }
        public virtual DbSet<T_Sys_RoleLinkPower> T_Sys_RoleLinkPower { get; set; }
        public virtual DbSet<T_Sys_Users> T_Sys_Users { get; set; }
        public virtual DbSet<tb_AddColorRecord> tb_AddColorRecord { get; set; }
        public virtual DbSet<tb_AddPartInfo> tb_AddPartInfo { get; set; }
        public virtual DbSet<tb_Address_tx> tb_Address_tx { get; set; }
        public virtual DbSet<tb_CarType> tb_CarType { get; set; }
        public virtual DbSet<tb_CheckItem> tb_CheckItem { get; set; }
        public virtual DbSet<tb_Defect> tb_Defect { get; set; }
        public virtual DbSet<tb_Factory> tb_Factory { get; set; }
        public virtual DbSet<tb_ImgVideo> tb_ImgVideo { get; set; }
        public virtual DbSet<tb_Inhection_DownReason> tb_Inhection_DownReason { get; set; }
        public virtual DbSet<tb_Injection_Record> tb_Injection_Record { get; set; }
        public virtual DbSet<tb_Inspection_tx> tb_Inspection_tx { get; set; }
        public virtual DbSet<tb_KeepItemsVersion> tb_KeepItemsVersion { get; set; }
        public virtual DbSet<tb_KeepVersion> tb_KeepVersion { get; set; }
        public virtual DbSet<tb_Line> tb_Line { get; set; }
        public virtual DbSet<tb_Location> tb_Location { get; set; }
        public virtual DbSet<tb_Machine> tb_Machine { get; set; }
        public virtual DbSet<tb_Manufacturer> tb_Manufacturer { get; set; }
        public virtual DbSet<tb_Mistake_243> tb_Mistake_243 { get; set; }
        public virtual DbSet<tb_Mistake_Gratings> tb_Mistake_Gratings { get; set; }
        public virtual DbSet<tb_Model_Update> tb_Model_Update { get; set; }
        public virtual DbSet<tb_PaintScanRecord> tb_PaintScanRecord { get; set; }
        public virtual DbSet<tb_Place> tb_Place { get; set; }
        public virtual DbSet<tb_Plan_243> tb_Plan_243 { get; set; }
        public virtual DbSet<tb_Plan_Punch> tb_Plan_Punch { get; set; }
        public virtual DbSet<tb_Plan_Punch_214> tb_Plan_Punch_214 { get; set; }
        public virtual DbSet<tb_Product_Color> tb_Product_Color { get; set; }
        public virtual DbSet<tb_Project> tb_Project { get; set; }
        public virtual DbSet<tb_PunchAndStation> tb_PunchAndStation { get; set; }
        public virtual DbSet<tb_Record_243> tb_Record_243 { get; set; }
        public virtual DbSet<tb_Record_Gratings> tb_Record_Gratings { get; set; }
        /// <summary>
        /// ScanRecordDAL reads the same table with raw SQL, outside this context's change tracking.
        /// </summary>
        public virtual DbSet<tb_ScanRecord> tb_ScanRecord { get; set; }
        public virtual DbSet<tb_ScanRecord_OpenDoor> tb_ScanRecord_OpenDoor { get; set; }
        public virtual DbSet<tb_StockIn> tb_StockIn { get; set; }
        public virtual DbSet<tb_StockInColor> tb_StockInColor { get; set; }
        public virtual DbSet<tb_Weight> tb_Weight { get; set; }
        public virtual DbSet<tb_ZPStepRecord> tb_ZPStepRecord { get; set; }
        public virtual DbSet<tb_Product> tb_Product { get; set; }
        public virtual DbSet<tb_ProductType> tb_ProductType { get; set; }
        public virtual DbSet<tb_ModelInfo> tb_ModelInfo { get; set; }
        public virtual DbSet<tb_Model_Product> tb_Model_Product { get; set; }
        public virtual DbSet<tb_Bom> tb_Bom { get; set; }
        public virtual DbSet<tb_BucketInfo> tb_BucketInfo { get; set; }
        public virtual DbSet<tb_PaintInfo> tb_PaintInfo { get; set; }
        public virtual DbSet<tb_Paint_Bucket> tb_Paint_Bucket { get; set; }
        public virtual DbSet<tb_PaintColorInfo> tb_PaintColorInfo { get; set; }
        public virtual DbSet<tb_Color> tb_Color { get; set; }
        public virtual DbSet<tb_Plastic> tb_Plastic { get; set; }
        public virtual DbSet<tb_Station> tb_Station { get; set; }
        public virtual DbSet<tb_ZPPlan> tb_ZPPlan { get; set; }
        public virtual DbSet<tb_InjectionPlan> tb_InjectionPlan { get; set; }
        public virtual DbSet<tb_Device> tb_Device { get; set; }
        public virtual DbSet<tb_Operator> tb_Operator { get; set; }
        public virtual DbSet<tb_ZPBom> tb_ZPBom { get; set; }
        public virtual DbSet<tb_ZPRecord> tb_ZPRecord { get; set; }
        public virtual DbSet<tb_KeepPlan> tb_KeepPlan { get; set; }
        public virtual DbSet<tb_KeepLevel> tb_KeepLevel { get; set; }
        public virtual DbSet<tb_KeepItems> tb_KeepItems { get; set; }
        public virtual DbSet<tb_DeviceKeepItems> tb_DeviceKeepItems { get; set; }
        public virtual DbSet<tb_KeepRecord> tb_KeepRecord { get; set; }
        public virtual DbSet<tb_CommonlyInspectionVersion> tb_CommonlyInspectionVersion { get; set; }
        public virtual DbSet<tb_CommonlyInspection> tb_CommonlyInspection { get; set; }
        public virtual DbSet<tb_CommonlyInspectionRecord> tb_CommonlyInspectionRecord { get; set; }
        public virtual DbSet<tb_Report_FiveScreen> tb_Report_FiveScreen { get; set; }
        public virtual DbSet<tb_Report_FiveScreenLast> tb_Report_FiveScreenLast { get; set; }
        public virtual DbSet<tb_Report_FiveScreenStandard> tb_Report_FiveScreenStandard { get; set; }
        public virtual DbSet<tb_Injection_DownRecord> tb_Injection_DownRecord { get; set; }
        public virtual DbSet<tb_Injection_DownType> tb_Injection_DownType { get; set; }
        public virtual DbSet<tb_Plan_247> tb_Plan_247 { get; set; }
        public virtual DbSet<tb_Mistake_247> tb_Mistake_247 { get; set; }
        public virtual DbSet<tb_Record_247> tb_Record_247 { get; set; }
        public virtual DbSet<tb_InspectResult> tb_InspectResult { get; set; }
        public virtual DbSet<tb_ChainUp> tb_ChainUp { get; set; }
        public virtual DbSet<tb_ChainDown> tb_ChainDown { get; set; }
    }
}
