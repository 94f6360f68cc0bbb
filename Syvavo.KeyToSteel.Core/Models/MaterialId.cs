/*
 * Pair of integer ids, Id and Id2, fixed at construction; the default value has both set to zero.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public struct MaterialId
    {
        public MaterialId(int id, int id2)
        {
            Id = id;
            Id2 = id2;
        }

        public int Id { get; private set; }

        public int Id2 { get; private set; }
    }
}
