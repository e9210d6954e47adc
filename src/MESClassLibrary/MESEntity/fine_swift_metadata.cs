/*
 * Table metadata kept entirely as strings: schema name, table name, swift schema, fields and
 * remark.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_swift_metadata
    {
        public string id { get; set; }
        public string fields { get; set; }
        public string remark { get; set; }
        public string schemaName { get; set; }
        public string swiftSchema { get; set; }
        public string tableName { get; set; }
    }
}
