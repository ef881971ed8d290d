/*
 * Extends the generic model builder with file metadata for attachment models: the With methods
 * record values in fields, and Build<T> first lets the base builder fill the shared id and
 * timestamp properties, then copies the file fields onto that same instance.
 */
using FENREVIA.Framework.Backend.Models;

namespace FENREVIA.Framework.Testing.Builders;

public class BaseAttachmentModelBuilder<B> : BaseModelBuilder<B>
    where B : BaseAttachmentModelBuilder<B>
{
    public B WithFileName(string fileName)
    {
        _fileName = fileName;
        return this as B;
    }

    public B WithContentType(string contentType)
    {
        _contentType = contentType;
        return this as B;
    }

    public B WithContent(byte[] content)
    {
        _content = content;
        return this as B;
    }

    public B WithIsTemporary(bool isTemporary)
    {
        _isTemporary = isTemporary;
        return this as B;
    }

    public B WithLang(string? lang)
    {
        _lang = lang;
        return this as B;
    }

    public T Build<T>()
        where T : BaseAttachmentModel, new()
    {
        var model = base.Build<T>();

        model.FileName = _fileName;
        // FileSize comes from the byte array's length, so a 3-byte array gives 3; the bytes
        // themselves are not set on the model.
        model.FileSize = _content.Length;
        model.MimeType = _contentType;
        model.IsTemporary = _isTemporary;
        model.Lang = _lang;

        return model;
    }

    private string _fileName = "default.txt";

    private string _contentType = "text/plain";

    private byte[] _content = [];

    private bool _isTemporary = false;

    private string? _lang = null;
}
