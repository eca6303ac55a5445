/*
 * Provides the client for the GetSongs GraphQL query and the types that carry its result.
 * TuneQuery exposes the query, and GetSongsQuery turns each call into an OperationRequest keyed by
 * GetSongsQueryDocument's hash for the operation executor. On the way back, GetSongsResultFactory
 * reads a GetSongsResultInfo (raw NotePitchData, entity ids and a store version) against an entity
 * store snapshot. It maps that data into immutable GetSongsResult and GetSongs_Songs_NotePitch
 * objects that compare by value. NoteNameSerializer converts NoteName between its enum form and
 * its wire strings in both directions.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;
using Veldetro.Client.State;

namespace Veldetro.Client
{
    /// <summary>
    /// Groups the client's operations; its one operation, GetSongs, is required, and a null one
    /// throws ArgumentNullException.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class TuneQuery : ITuneQuery
    {
        public TuneQuery(IGetSongsQuery getSongs)
        {
            GetSongs = getSongs ?? throw new ArgumentNullException(nameof(getSongs));
        }

        /// <summary>
        /// The name used to identify this GraphQL client
        /// </summary>
        public static string ClientName => "TuneQuery";

        public IGetSongsQuery GetSongs { get; }

    }

    #region GetSongsQuery

    #nullable enable

    #region Data

    /// <summary>
    /// Top-level result holding the single songs field, compared and hashed by value.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongsResult
        : global::System.IEquatable<GetSongsResult>
        , IGetSongsResult
    {
        public GetSongsResult(
            IGetSongs_Songs songs)
        {
            Songs = songs;
        }

        public IGetSongs_Songs Songs { get; }

        public virtual global::System.Boolean Equals(GetSongsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An exact runtime type match is required, so an instance of a derived type never
            // equals a base instance even with equal Songs.
            if (other.GetType() != GetType())
            {
                return false;
            }

            return Songs.Equals(other.Songs);
        }

        public override global::System.Boolean Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetSongsResult)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // The hash starts at 5 and XORs in 397 times the Songs hash, wrapping on overflow;
                // for a Songs hash of 1 the result is 5 ^ 397 = 392.
                var hashCode = 5;
                hashCode ^= 397 * Songs.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// One NotePitch entry; it implements IGetSongs_Songs so it can stand as the songs value of the
    /// result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongs_Songs_NotePitch
        : global::System.IEquatable<GetSongs_Songs_NotePitch>
        , IGetSongs_Songs_NotePitch
        , IGetSongs_Songs
    {
        public GetSongs_Songs_NotePitch(
            global::Veldetro.Client.NoteName noteName,
            global::System.Double pitch)
        {
            NoteName = noteName;
            Pitch = pitch;
        }

        public global::Veldetro.Client.NoteName NoteName { get; }

        public global::System.Double Pitch { get; }

        public virtual global::System.Boolean Equals(GetSongs_Songs_NotePitch? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Equal only when both NoteName and Pitch match; Pitch uses Double.Equals, so two NaN
            // pitches count as equal.
            return
                NoteName.Equals(other.NoteName) &&
                Pitch.Equals(other.Pitch);
        }

        public override global::System.Boolean Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetSongs_Songs_NotePitch)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Both field hashes are scaled by 397 and XORed onto the seed 5, so objects that
                // are Equal get the same hash.
                var hashCode = 5;
                hashCode ^= 397 * NoteName.GetHashCode();
                hashCode ^= 397 * Pitch.GetHashCode();
                return hashCode;
            }
        }
    }
    #endregion

    #region ValueSerializer

    /// <summary>
    /// Maps between the NoteName enum and the strings used on the wire for the GraphQL type named
    /// by TypeName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class NoteNameSerializer
        : global::StrawberryShake.Serialization.IInputValueFormatter
        , global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Veldetro.Client.NoteName>
    {
        public global::System.String TypeName { get; } = "NoteName";

        public global::Veldetro.Client.NoteName Parse(global::System.String serializedValue)
        {
            // Matching is exact and case-sensitive: "C_SHARP_D_FLAT" gives CSharpDFlat, but
            // "c_sharp_d_flat" or any unlisted string, including null, falls through to the
            // exception below.
            switch (serializedValue)
            {
                case "C":
                    return global::Veldetro.Client.NoteName.C;

                case "C_SHARP_D_FLAT":
                    return global::Veldetro.Client.NoteName.CSharpDFlat;

                case "D":
                    return global::Veldetro.Client.NoteName.D;

                case "D_SHARP_E_FLAT":
                    return global::Veldetro.Client.NoteName.DSharpEFlat;

                case "E":
                    return global::Veldetro.Client.NoteName.E;

                case "F":
                    return global::Veldetro.Client.NoteName.F;

                case "F_SHARP_G_FLAT":
                    return global::Veldetro.Client.NoteName.FSharpGFlat;

                case "G":
                    return global::Veldetro.Client.NoteName.G;

                case "G_SHARP_A_FLAT":
                    return global::Veldetro.Client.NoteName.GSharpAFlat;

                case "A":
                    return global::Veldetro.Client.NoteName.A;

                case "A_SHARP_B_FLAT":
                    return global::Veldetro.Client.NoteName.ASharpBFlat;

                case "B":
                    return global::Veldetro.Client.NoteName.B;

                // NUM_NOTES is accepted like a note and round-trips through Format.
                case "NUM_NOTES":
                    return global::Veldetro.Client.NoteName.NumNotes;

            }
            throw new global::StrawberryShake.GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum NoteName");
        }

        public global::System.Object Format(global::System.Object runtimeValue)
        {
            // Anything that is not a NoteName, including null, skips the switch and throws; so
            // does a NoteName outside the listed cases, such as one cast from an out-of-range
            // integer.
            if (runtimeValue is global::Veldetro.Client.NoteName d)
            {
                switch (d)
                {
                case NoteName.C:
                    return "C";

                case NoteName.CSharpDFlat:
                    return "C_SHARP_D_FLAT";

                case NoteName.D:
                    return "D";

                case NoteName.DSharpEFlat:
                    return "D_SHARP_E_FLAT";

                case NoteName.E:
                    return "E";

                case NoteName.F:
                    return "F";

                case NoteName.FSharpGFlat:
                    return "F_SHARP_G_FLAT";

                case NoteName.G:
                    return "G";

                case NoteName.GSharpAFlat:
                    return "G_SHARP_A_FLAT";

                case NoteName.A:
                    return "A";

                case NoteName.ASharpBFlat:
                    return "A_SHARP_B_FLAT";

                case NoteName.B:
                    return "B";

                case NoteName.NumNotes:
                    return "NUM_NOTES";
                }
            }
            throw new global::StrawberryShake.GraphQLClientException($"Enum NoteName value '{runtimeValue}' can't be converted to string");
        }
    }
    #endregion

    #region Document

    /// <summary>
    /// Holds the query text as bytes together with its hash; the private constructor makes Instance
    /// the only object of this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongsQueryDocument : global::StrawberryShake.IDocument
    {
        private GetSongsQueryDocument()
        {
        }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Returns a read-only span over the static array, so callers read the bytes without a copy
        /// and cannot change them through it.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => _body;

        public static GetSongsQueryDocument Instance { get; } = new GetSongsQueryDocument();

        /// <summary>
        /// This hash value also serves as the request id built in GetSongsQuery.CreateRequest.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "b36640bd6d08a6ab71e864bd7323605c");

        // query GetSongs {

        // songs {
        // __typename
        // noteName
        // pitch
        // }

        // }

        private static readonly byte[] _body = new byte[]
        {
            113, 117, 101, 114, 121, 32, 71, 101, 116, 83, 111, 110, 103, 115, 32, 123, 32, 115, 111, 110, 103, 115, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 110, 111, 116, 101, 78, 97, 109, 101, 32, 112, 105, 116, 99, 104, 32, 125, 32, 125
        };

        /// <summary>
        /// Decodes Body back into text as UTF-8; ToArray copies the span first because this
        /// GetString overload takes an array.
        /// </summary>
        public override global::System.String ToString() => global::System.Text.Encoding.UTF8.GetString(Body.ToArray());
    }

    /// <summary>
    /// Runs GetSongs through the injected executor, either once or as an observable stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongsQuery
        : global::Veldetro.Client.IGetSongsQuery
        , global::StrawberryShake.IOperationRequestFactory
    {
        private readonly global::StrawberryShake.IOperationExecutor<IGetSongsResult> _operationExecutor;

        public GetSongsQuery(
            global::StrawberryShake.IOperationExecutor<IGetSongsResult> operationExecutor)
        {
            // The executor is required; construction throws ArgumentNullException without one.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType { get; } = typeof(IGetSongsResult);

        /// <summary>
        /// Builds a fresh request on each call and awaits the executor's result, passing the
        /// cancellation token through.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<IGetSongsResult>> ExecuteAsync(
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest();

            return await _operationExecutor.ExecuteAsync(request, cancellationToken);
        }

        /// <summary>
        /// Returns the executor's observable instead of running once; the optional strategy is
        /// passed through unchanged.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<IGetSongsResult>> Watch(
            global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default)
        {
            global::StrawberryShake.OperationRequest request = CreateRequest();

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest() =>
            CreateRequest(null);

        /// <summary>
        /// The query has no variables, so the request carries null variables and files, uses the
        /// document hash as its id and the default request strategy.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables) =>
            new global::StrawberryShake.OperationRequest(
                id: global::Veldetro.Client.GetSongsQueryDocument.Instance.Hash.Value,
                name: "GetSongs",
                document: Veldetro.Client.GetSongsQueryDocument.Instance,
                variables: null,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// The interface form builds the same variable-free request as ExecuteAsync and Watch.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) =>
            CreateRequest();
    }
    #endregion
}

    namespace Veldetro.Client.State
    {
    #region Entities

    /// <summary>
    /// Turns stored result data into GetSongsResult objects, reading entity data from an entity
    /// store snapshot.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<Veldetro.Client.GetSongsResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public GetSongsResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } = typeof(Veldetro.Client.IGetSongsResult);

        public Veldetro.Client.GetSongsResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // Without an explicit snapshot the store's current one is used, so the result reflects
            // the store at the time of the call.
            if (snapshot is null)
            {
                snapshot = _entityStore.CurrentSnapshot;
            }

            // Only GetSongsResultInfo is accepted; any other data info type throws
            // ArgumentException.
            if (dataInfo is not GetSongsResultInfo typedInfo)
            {
                throw new global::System.ArgumentException("GetSongsResultInfo expected.");
            }


            return new GetSongsResult(
                MapNonNullableIGetSongs_Songs(
                    typedInfo.Songs, 
                    snapshot));

        }

        /// <summary>
        /// Songs is non-nullable in the result, so this mapping either returns a value or throws.
        /// </summary>
        private IGetSongs_Songs MapNonNullableIGetSongs_Songs(
            Veldetro.Client.State.NotePitchData data, 
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            IGetSongs_Songs? value = null;

            // The concrete type is chosen from __typename by exact ordinal comparison; "NotePitch"
            // is the only name handled, and any other throws NotSupportedException.
            if (data.__typename.Equals("NotePitch", StringComparison.Ordinal))
            {
                // Both fields are nullable in the stored data; a missing NoteName or Pitch throws
                // ArgumentNullException instead of producing a partial entry.
                value = new GetSongs_Songs_NotePitch(
                    (Veldetro.Client.NoteName?)data.NoteName ?? throw new ArgumentNullException(),
                    (System.Double?)data.Pitch ?? throw new ArgumentNullException()
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return value;
        }

        /// <summary>
        /// Untyped interface form for callers that only know IOperationResultDataFactory; it
        /// forwards to the typed Create.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }
    #endregion

    #region ResultDataInfos

    /// <summary>
    /// Raw result data handed to GetSongsResultFactory, with the entity ids it refers to and the
    /// store version it was read at.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "14.0.0.0")]
    public class GetSongsResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetSongsResultInfo(
            NotePitchData songs,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version)
        {
            Songs = songs;
            // EntityIds is required; a null collection throws ArgumentNullException.
            EntityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            Version = version;
        }

        public Veldetro.Client.State.NotePitchData Songs { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; }

        public ulong Version { get; }

        /// <summary>
        /// Copies the info with a new version, keeping the same Songs data and the same EntityIds
        /// collection.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new GetSongsResultInfo(Songs, EntityIds, version);
    }

    #nullable restore
    #endregion
    #endregion
}
