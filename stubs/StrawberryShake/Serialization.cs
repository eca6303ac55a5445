// Stand-in for StrawberryShake (the GraphQL client runtime, not served here): the scalar and enum
// serializers, found by their GraphQL type name.
namespace StrawberryShake.Serialization;

public interface ISerializer
{
    string TypeName { get; }
}

public interface IInputValueFormatter : ISerializer
{
    object Format(object runtimeValue);
}

public interface ILeafValueParser<in TSerialized, out TRuntime> : ISerializer
{
    TRuntime Parse(TSerialized serializedValue);
}

public interface ISerializerResolver
{
    /// <summary>The parser registered under the type name, or null when none parses these types.</summary>
    ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName);
}

public class SerializerResolver(IEnumerable<ISerializer> serializers) : ISerializerResolver
{
    private readonly Dictionary<string, ISerializer> _byName = serializers.ToDictionary(s => s.TypeName);

    public ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName) =>
        _byName.GetValueOrDefault(typeName) as ILeafValueParser<TSerialized, TRuntime>;
}

public class FloatSerializer : ILeafValueParser<double, double>, IInputValueFormatter
{
    public string TypeName => "Float";
    public double Parse(double serializedValue) => serializedValue;
    public object Format(object runtimeValue) => Convert.ToDouble(runtimeValue);
}
