/*
 * A single parameter value, as held in ICommand.Parameters.
 */
namespace CommonLib
{
    public interface IParameter
    {
        object Value { get; set; }

    }
}
