/*
 * Song entity stored in the Songs table, holding a title, license, classification, cover image and
 * its child scores. GetScores loads the scores that are not deleted and checks read permission on
 * each one. After deserialization, AssignParents calls AssignParents on every score in Scores.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using ZCore.Data;

namespace Veldetro.Core.Songs;

[ApiDocs("Top level concept of a song; one per song... may have multiple variants")]
[Table("Songs")]
[ApiIndex(nameof(DeletedAt), nameof(Classification), nameof(License), nameof(UserId), nameof(Title))]
public class Song : ModelId, IMightHaveCoverImageFile, ISong
{
    [ApiDocs("[DB] a common name for the song")] [MaxLength(128)]
    public string Title { get; set; }

    /// <summary>
    /// Null when no cover file is loaded.
    /// </summary>
    public string ImagePath => CoverImageFile?.PublicPath;

    [MaxLength(120)] public string About { get; set; }

    [ApiDocs("[DB] the sharing license (public/private)")]
    public License License { get; set; } = License.Private;

    [ApiDocs("Get all versions of song")]
    [ApiFormat(ApiFormat.Score)]
    public async Task<Score[]> GetScores()
    {
        // Only scores whose DeletedAt is null are loaded.
        var scores = await ResolveArray<Score>(Id, "Scores", "SongId", null, q => q.Filter(s => s.DeletedAt == null));
        foreach (var score in scores)
        {
            // If any one score fails the check, its exception ends the whole call and no scores
            // are returned.
            score.EnsureLicenseReadPermissions();
        }

        return scores;
    }

    [ApiDocs(
        "[DB] is it music, or something else?")]
    public SongClassification Classification { get; set; }

    [ApiParent(nameof(Song))] public List<Score> Scores { get; set; } = new();

    [MaxLength(235)] public string CoverImageFileId { get; set; }

    public DataFile CoverImageFile { get; set; }

    [ApiFormat(ApiFormat.Score)]
    public Task<DataFile> GetCoverImageFile() => ResolveLocalId<DataFile>("CoverImageFile").Optional();

    [ForeignKey(nameof(User))]
    [MaxLength(255)] [ApiFormat(ApiFormat.Full)]
    public string UserId { get; set; }
    public TuneUser User { get; set; }
    public DateTime CreatedAt { get; set; }

    public DateTime? DeletedAt { get; set; }


    public void AssignParents()
    {
        foreach (var score in Scores)
        {
            score.AssignParents();
        }
    }


    /// <summary>
    /// The base deserialization step runs first, so Scores is filled before each score's
    /// AssignParents is called.
    /// </summary>
    public override void OnDeserialized(IZContext context)
    {
        base.OnDeserialized(context);
        AssignParents();
    }
}
