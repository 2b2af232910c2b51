// Stand-in for JsonFx (JsonFx.Json): the namespace alone; nothing in it is used.
namespace JsonFx.Json
{
    internal class JsonPlaceholder
    {
    }
}
