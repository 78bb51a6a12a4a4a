/*
 * Declares an empty class with no members, fields or behaviour.
 */
namespace DT_171H.data
{
    class ClassFileFormat
    {
    }
}
