/*
 * Declares protobuf-net's internal serializer contracts: a reader and writer for one expected
 * type, a type-level extension that can create instances and run callbacks, and a proxy that
 * exposes a serializer.
 */
using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
	internal interface IProtoSerializer
	{
		Type ExpectedType { get; }
		void Write(object value, ProtoWriter dest);
		object Read(object value, ProtoReader source);
		bool RequiresOldValue { get; }
		bool ReturnsValue { get; }
	}

	internal interface IProtoTypeSerializer : IProtoSerializer
	{
		bool HasCallbacks(TypeModel.CallbackType callbackType);
		bool CanCreateInstance();
		object CreateInstance(ProtoReader source);
		void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
	}

	internal interface ISerializerProxy
	{
		IProtoSerializer Serializer { get; }
	}
}
