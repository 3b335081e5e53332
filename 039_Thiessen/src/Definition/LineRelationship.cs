/*
 * Overlap and cross flags that the relationship checker sets for a line pair.
 */
namespace Thiessen.Definition {
    public class LineRelationship : ILineRelationship {
        public bool Overlap {
            get; set;
        }

        public bool Cross {
            get; set;
        }
    }
}
