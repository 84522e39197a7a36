/*
 * Metadata and delegate types used for JSON conversion; importers and exporters each come as an
 * internal object-based delegate and a public generic one. Exporters write through a JsonWriter.
 */
using System;
using System.Reflection;


namespace LitJson
{
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}

	public delegate IJsonWrapper WrapperFactory ();

	internal delegate object ImporterFunc (object input);
	public delegate TValue ImporterFunc<TJson, TValue> (TJson input);

	internal delegate void ExporterFunc (object obj, JsonWriter writer);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);

	/// <summary>
	/// The enum has no explicit values, so its members number from zero in the order shown.
	/// </summary>
	enum Condition {
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}

}
