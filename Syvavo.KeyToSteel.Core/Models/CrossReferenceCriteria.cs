/*
 * Carries the material id for a cross-reference lookup; it is set only through the constructor.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class CrossReferenceCriteria
    {
        public CrossReferenceCriteria(int materialId)
        {
            this.MaterialId = materialId;
        }

        public int MaterialId { get; private set; }
    }
}
