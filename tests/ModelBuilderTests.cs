/*
 * Tests model builders and the default user data. The first test declares a minimal attachment
 * model and builder, sets every base and attachment field through the fluent With methods, and
 * asserts that each value lands on the built Document. The second test checks three things about
 * UserData: its three users share one profile, they store BCrypt hashes in place of plain
 * passwords, and its session belongs to User1.
 */
using FENREVIA.Framework.Backend.Models;
using FENREVIA.Framework.Testing.Builders;
using FENREVIA.Framework.Testing.Data;
using NUnit.Framework;
using System;

namespace FENREVIA.Tests;

public class Document : BaseAttachmentModel
{
}

public class DocumentBuilder : BaseAttachmentModelBuilder<DocumentBuilder>
{
}

public class ModelBuilderTests
{
    [Test]
    public void AttachmentBuilder_FillsBaseAndAttachmentFields()
    {
        var id = Guid.NewGuid();
        var created = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        var updated = created.AddDays(1);
        var deleted = created.AddDays(2);

        var document = new DocumentBuilder()
            .WithId(id)
            .WithCreatedAt(created)
            .WithUpdatedAt(updated)
            .WithDeletedAt(deleted)
            .WithFileName("report.pdf")
            .WithContentType("application/pdf")
            .WithContent([1, 2, 3, 4, 5])
            .WithIsTemporary(true)
            .WithLang("fr")
            .Build<Document>();

        Assert.That(document.Id, Is.EqualTo(id));
        Assert.That(document.CreatedAt, Is.EqualTo(created));
        Assert.That(document.UpdatedAt, Is.EqualTo(updated));
        Assert.That(document.DeletedAt, Is.EqualTo(deleted));
        Assert.That(document.FileName, Is.EqualTo("report.pdf"));
        // WithContentType is expected to fill MimeType, since the model has no ContentType field.
        Assert.That(document.MimeType, Is.EqualTo("application/pdf"));
        // FileSize is never set directly; the test expects the length of the WithContent bytes,
        // here 5.
        Assert.That(document.FileSize, Is.EqualTo(5));
        Assert.That(document.IsTemporary, Is.True);
        Assert.That(document.Lang, Is.EqualTo("fr"));
    }

    [Test]
    public void UserData_UsersShareProfile_CarryHashedPasswords_AndSessionBelongsToUser1()
    {
        var data = new UserData();

        Assert.That(new[] { data.User1.Profile, data.User2.Profile, data.User3.Profile }, Is.All.SameAs(data.Profile));
        Assert.That(data.Profile.Permissions, Is.EqualTo(new[] { "permission1" }));
        Assert.That(data.User1.Password, Is.Not.EqualTo("password1"));
        Assert.That(BCrypt.Net.BCrypt.Verify("password1", data.User1.Password), Is.True);
        // Hashes are salted, so a second UserData is expected to hold a different hash for user1.
        Assert.That(new UserData().User1.Password, Is.Not.EqualTo(data.User1.Password));
        Assert.That(data.Session.User, Is.SameAs(data.User1));
        Assert.That(data.Session.Token, Is.Not.Empty);
    }
}
