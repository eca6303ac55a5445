/*
 * Turns the JSON response of the GetSongs GraphQL operation into typed result data.
 * GetSongsBuilder reads the "songs" field and requires its __typename to be "NotePitch". It parses
 * noteName and pitch through the NoteName and Float scalar parsers, and builds a NotePitchData.
 * The result is wrapped with the entity store's current snapshot version. The entity id serializer
 * and store accessor connect these types to the StrawberryShake store.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
namespace Veldetro.Client.State
{
    
    /// <inheritdoc />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongsBuilder
        : global::StrawberryShake.OperationResultBuilder<global::Veldetro.Client.IGetSongsResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Veldetro.Client.NoteName> _noteNameParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Double, global::System.Double> _floatParser;
        
        /// <summary>
        /// Every dependency except serializerResolver is checked for null. The two parsers are
        /// looked up by GraphQL scalar name, and a missing one fails construction at once rather
        /// than at parse time.
        /// </summary>
        public GetSongsBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<global::Veldetro.Client.IGetSongsResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ??
                throw new global::System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ??
                throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _noteNameParser = serializerResolver.GetLeafValueParser<global::System.String, global::Veldetro.Client.NoteName>("NoteName") ??
                throw new global::System.ArgumentException("No serializer for type `NoteName` found.");
            _floatParser = serializerResolver.GetLeafValueParser<global::System.Double, global::System.Double>("Float") ??
                throw new global::System.ArgumentException("No serializer for type `Float` found.");
        }
        
        protected override global::StrawberryShake.IOperationResultDataFactory<global::Veldetro.Client.IGetSongsResult> ResultDataFactory { get; }
        
        /// <summary>
        /// Reads the store's current snapshot inside an Update session to get its version. The set
        /// of updated entities is passed on empty, since nothing here writes to the store.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId> updatedEntities =
                new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>();
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null;
            
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            
            return new global::Veldetro.Client.State.GetSongsResultInfo(
                Deserialize_NonNullableIGetSongs_Songs(obj.GetPropertyOrNull("songs")),
                updatedEntities,
                snapshot.Version);
        }

        /// <summary>
        /// Throws ArgumentNullException both when the property is absent (GetPropertyOrNull gave
        /// null) and when it is an explicit JSON null. Any __typename other than "NotePitch" throws
        /// NotSupportedException.
        /// </summary>
        private global::Veldetro.Client.State.NotePitchData Deserialize_NonNullableIGetSongs_Songs(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            global::System.String __typename;
            
            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            __typename = obj.Value.GetProperty("__typename").GetString();
        
            switch (__typename)
            {
                case "NotePitch":
                     return new global::Veldetro.Client.State.NotePitchData(__typename, noteName: Deserialize_NonNullableNoteName(obj.GetPropertyOrNull("noteName")), pitch: Deserialize_NonNullableDouble(obj.GetPropertyOrNull("pitch")));
        
                default:
                    throw new global::System.NotSupportedException();
            }
        }
        
        
        
        
        /// <summary>
        /// Same two null checks as the songs field; the JSON string is then handed to the NoteName
        /// scalar parser.
        /// </summary>
        private global::Veldetro.Client.NoteName Deserialize_NonNullableNoteName(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            return _noteNameParser.Parse(obj.Value.GetString());
        }
        
        /// <summary>
        /// The JSON number is read with GetDouble, which throws if the element is not a number, and
        /// then passed through the Float parser.
        /// </summary>
        private global::System.Double Deserialize_NonNullableDouble(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            return _floatParser.Parse(obj.Value.GetDouble());
        }
    }
    /// <inheritdoc />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class NotePitchData
    {
        /// <summary>
        /// Only __typename is required; noteName and pitch default to null when not given.
        /// </summary>
        public NotePitchData(global::System.String __typename, global::Veldetro.Client.NoteName? noteName = default, global::System.Double? pitch = default)
        {
            this.__typename = __typename ??
                throw new global::System.ArgumentNullException(nameof(__typename));
            this.NoteName = noteName;
            this.Pitch = pitch;
        }
        
        public global::System.String __typename { get; }
        
        public global::Veldetro.Client.NoteName? NoteName { get; }
        
        public global::System.Double? Pitch { get; }
    }
    /// <summary>
    /// Neither switch has a case, so every Parse and Format call reaches default and throws
    /// NotSupportedException.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class TuneQueryEntityIdFactory : IEntityIdSerializer
    {
        /// <summary>
        /// Non-indented writer settings; neither method shown reads them.
        /// </summary>
        private static readonly JsonWriterOptions _options =
            new JsonWriterOptions { Indented = false };

        public EntityId Parse(System.Text.Json.JsonElement obj)
        {
            var __typename = obj.GetProperty("__typename").GetString();
        
            switch (__typename)
            {
                default:
                    throw new global::System.NotSupportedException();
            }
        }

        public string Format(EntityId entityId)
        {
            var name = entityId.Name;
        
            switch (name)
            {
                default:
                    throw new global::System.NotSupportedException();
            }
        }
    }
    /// <inheritdoc />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class TuneQueryStoreAccessor
        : StoreAccessor
    {
        /// <summary>
        /// Passes every store, serializer and factory straight to StoreAccessor and adds no
        /// behaviour of its own.
        /// </summary>
        public TuneQueryStoreAccessor(
            global::StrawberryShake.IOperationStore operationStore,
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer entityIdSerializer,
            global::System.Collections.Generic.IEnumerable<global::StrawberryShake.IOperationRequestFactory> requestFactories,
            global::System.Collections.Generic.IEnumerable<global::StrawberryShake.IOperationResultDataFactory> resultDataFactories)
            : base(operationStore, entityStore, entityIdSerializer, requestFactories, resultDataFactories)
        {
        }
    }
}
