/*
 * Plain list of four product kinds, with no members or behaviour.
 */
namespace Norrano.SkinColor
{
    public enum MotherboardProductTypes
    {
        ProductTypeStandard,

        ProductTypeRog,

        ProductTypeTuf,

        ProductTypeViper
    }
}
