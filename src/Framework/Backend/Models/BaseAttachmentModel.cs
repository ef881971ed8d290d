/*
 * Adds file name, size, MIME type, a temporary flag and an optional language to BaseModel.
 */
namespace FENREVIA.Framework.Backend.Models;

public abstract class BaseAttachmentModel : BaseModel
{
    public string FileName { get; set; } = null!;

    public long FileSize { get; set; }

    public string MimeType { get; set; } = null!;

    public bool IsTemporary { get; set; }

    public string? Lang { get; set; }
}
