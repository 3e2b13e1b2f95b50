/*
 * Version-control states a PlasticItem reports through its Status property.
 */
namespace OfficeFrontend
{
    public enum PlasticItemStatusEnum
    {
        Private,
        CheckedIn,
        CheckedOut
    };
}
