using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// Turns metadata into the JSON text that the file stores beside each frame or chunk, and back; null stays null.
	/// </summary>
	internal class MetadataConverter
	{
	    private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
	    {
	        TypeNameHandling = TypeNameHandling.Auto,
	        Converters = { new QuantityConverter() }
	    };

	    public MetadataConverter()
	    {
	    }

	    public static string ToJson(MetadataQuantified metadata)
	    {
	        return JsonConvert.SerializeObject(metadata, settings);
	    }

	    public static MetadataQuantified FromJson(string json)
	    {
	        return JsonConvert.DeserializeObject<MetadataQuantified>(json, settings);
	    }

	    /// <summary>
	    /// Reads a quantity back as the type written (its $type when it differs from the declared one). A quantity of a
	    /// unit's own type (Length, Time, ...) is made through its constructor taking the value alone, which the
	    /// default reading would leave at 0. Writing is the default one.
	    /// </summary>
	    private class QuantityConverter : JsonConverter
	    {
	        public override bool CanWrite
	        {
	            get { return false; }
	        }

	        public override bool CanConvert(Type objectType)
	        {
	            return typeof(Quantity).IsAssignableFrom(objectType);
	        }

	        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
	        {
	            if (reader.TokenType == JsonToken.Null)
	            {
	                return null;
	            }
	            JObject json = JObject.Load(reader);
	            Type type = json["$type"] == null ? objectType : Type.GetType((string)json["$type"], true);
	            if (!objectType.IsAssignableFrom(type))
	            {
	                throw new JsonSerializationException(string.Format("{0} is not a {1}", type, objectType));
	            }
	            double value = json["Value"].Value<double>();
	            return type == typeof(Quantity) ? new Quantity(value, json["Unit"].ToObject<Unit>(serializer)) : Activator.CreateInstance(type, value);
	        }

	        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	        {
	            throw new NotSupportedException();
	        }
	    }
	}
}
