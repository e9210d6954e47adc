/*
 * Names an Andon button with an int type that defaults to 0.
 */
namespace MESClassLibrary.Model
{
    public class AndonButtonTypeModel
    {
        public string ID { get; set; }

        public int ButtonType { get; set; }

        public string ButtonName { get; set; }
    }
}
