/*
 * Maps one untyped input object to an output object.
 */
namespace LitJson
{
	internal delegate object ImporterFunc(object input);
}
