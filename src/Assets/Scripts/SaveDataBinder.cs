/*
 * Assigned to BinaryFormatter.Binder before each save file is read, so every type named in the
 * stream is resolved here and rejected with a SerializationException unless IsAllowed accepts it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

// Restricts binary save-data deserialization to the game's own types and plain data.
public sealed class SaveDataBinder : SerializationBinder {

	public override Type BindToType (string assemblyName, string typeName) {
		Type type = Type.GetType (typeName + ", " + assemblyName);
		if (type == null || !IsAllowed (type)) {
			throw new SerializationException ("Type not allowed in save data: " + typeName);
		}
		return type;
	}

	/// <summary>
	/// Accepts primitives, enums, string, decimal, DateTime and any type from this binder's
	/// assembly; arrays and List&lt;T&gt; are judged by their element type, checked recursively.
	/// </summary>
	static bool IsAllowed (Type type) {
		if (type.IsArray) {
			return IsAllowed (type.GetElementType ());
		}
		if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)) {
			return true;
		}
		if (type.Assembly == typeof(SaveDataBinder).Assembly) {
			return true;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof(List<>)) {
			return IsAllowed (type.GetGenericArguments ()[0]);
		}
		return false;
	}
}
