/*
 * Fish body parts that key the part sprites and allele data, each set to an explicit integer.
 */
namespace Assets.CodeBase.Data.ConfigScripts
{
    public enum BodyType
    {
        Tail = 0,
        TopFin = 1,
        DownFin = 2,
        Head = 3,
        Body = 4
    }
}
