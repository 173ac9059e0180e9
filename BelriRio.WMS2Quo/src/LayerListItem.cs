/*
 * Pairs a code with a display name; ToString returns only the name, while Code exposes the code.
 */
namespace BelriRio.WMS2Quo {

    public class LayerListItem {

        private string code;
        private string name;

        public string Code { get { return code; } }

        public override string ToString() {

            // Returns null if the item was built with a null name.
            return name;
        }

        public LayerListItem(string Code, string Name) {
            code = Code;
            name = Name;
        }
    }
}
