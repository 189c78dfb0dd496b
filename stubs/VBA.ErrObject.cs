// Stand-in for the Err object of the VBA runtime's type library, which no registry serves.
// Only its type is used, as the parameter of Monitoring; none of its members is called.
namespace VBA
{
    public interface ErrObject
    {
    }
}
