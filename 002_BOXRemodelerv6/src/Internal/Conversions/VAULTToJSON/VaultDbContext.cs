/*
 * Sets up an Entity Framework Core context over a SQL Server database whose name is fixed by a
 * constant, connecting with Windows integrated authentication to whatever server string the caller
 * passes. The string constructor builds default options through a static helper and chains to the
 * options constructor, so a caller can also supply its own options directly. Eight DbSet
 * properties expose the tables. OnModelCreating maps each entity to a named table, leaves two of
 * them with keys, marks the other six as keyless, and gives many string columns of the content and
 * befverantw entities an empty-string database default.
 */
using System;
using Microsoft.EntityFrameworkCore;
namespace BOXRemodelerv6.Internal.Conversions.VAULTToJSON;
internal class VaultDbContext : DbContext
{
    /// <summary>
    /// The database part of the connection is fixed, so instances differ only in the server they
    /// reach.
    /// </summary>
    private const string Sqldbname = "Auftrag";

    /// <summary>
    /// Chains to the options constructor with options from DbDefaultOptions. The server text goes
    /// unchanged into the Data Source key, so a value such as host\instance becomes Data
    /// Source=host\instance.
    /// </summary>
    internal VaultDbContext(string server)
        : this(DbDefaultOptions(server))
    {
    }

    /// <summary>
    /// Takes the non-generic DbContextOptions, which is the type DbDefaultOptions produces, so both
    /// constructors meet here.
    /// </summary>
    internal VaultDbContext(DbContextOptions options) : base(options)
    {
        SaveChanges();
    }

    /// <summary>
    /// Builds a new options object on every call and caches nothing, so each context created from a
    /// server string gets options of its own.
    /// </summary>
    private static DbContextOptions DbDefaultOptions(string server)
    {
        // Trusted_Connection and Integrated Security both select Windows authentication, so the
        // account running the process needs a login on the server, and no user name or password is
        // ever sent. Assigning the text to the builder parses it, so a server value that breaks
        // the key=value format makes this line throw ArgumentException before any query runs.
        var connectionStringBuilder = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder() { ConnectionString = $@"Data Source={server};Database={Sqldbname};Trusted_Connection=True;Persist Security Info=False;Integrated Security=sspi;TrustServerCertificate=True;Encrypt=False" };
        // The non-generic builder yields options that are not tied to this context type. That
        // works only because the options constructor accepts plain DbContextOptions.
        var optionsBuilder = new DbContextOptionsBuilder();
        // UseSqlServer receives the string as re-emitted by the builder, not the raw interpolated
        // text. EnableDetailedErrors makes EF Core add more detail to exceptions raised while
        // reading results, such as a null found where a non-nullable value was expected.
        optionsBuilder.UseSqlServer(connectionStringBuilder.ConnectionString)
            .EnableDetailedErrors();
        return optionsBuilder.Options;
    }

    /// <summary>
    /// EF Core assigns each DbSet property when the context is constructed. The null! initializer
    /// only silences the nullable-reference warning.
    /// </summary>
    internal DbSet<VaultHeadData> HeadDatas { get; set; } = null!;
    internal DbSet<VaultPrbData> PrbDatas { get; set; } = null!;
    internal DbSet<VaultContentData> ContentDatas { get; set; } = null!;
    internal DbSet<VaultBefverantw> Befverantws { get; set; } = null!;
    internal DbSet<VaultRoutData> RoutDat { get; set; } = null!;
    internal DbSet<VaultAccounting> AccDat { get; set; } = null!;

    /// <summary>
    /// Of the eight sets, only JsonPark and AccDat have entities that keep a key in
    /// OnModelCreating. They are the only ones whose rows can be tracked and written through
    /// SaveChanges. Queries on the other six always return untracked rows.
    /// </summary>
    internal DbSet<VaultBoxJsonPark> JsonPark { get; set; } = null!;
    internal DbSet<VaultSampleList> SampleListDat { get; set; } = null!;


    /// <summary>
    /// EF Core runs this once per context type and caches the resulting model, not once per
    /// instance, so a change here affects every context of this class.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // There is no HasNoKey here, so EF Core must find a key through its conventions or through
        // attributes on the entity. Model building fails if it finds none.
        modelBuilder.Entity<VaultAccounting>().ToTable("VAULT_accounting");

        modelBuilder.Entity<VaultBoxJsonPark>().ToTable("VAULT_BoxJsonPark");

        // A keyless entity can be queried, but EF Core never inserts, updates, deletes or
        // change-tracks it. The same applies to the five keyless mappings below.
        modelBuilder.Entity<VaultHeadData>().ToTable("VAULT_headData").HasNoKey();
        modelBuilder.Entity<VaultPrbData>().ToTable("VAULT_prbData").HasNoKey();
        modelBuilder.Entity<VaultContentData>().ToTable("VAULT_contentData").HasNoKey();
        modelBuilder.Entity<VaultBefverantw>().ToTable("VAULT_befverantw").HasNoKey();
        modelBuilder.Entity<VaultRoutData>().ToTable("VAULT_routData").HasNoKey();
        modelBuilder.Entity<VaultSampleList>().ToTable("VAULT_sampleList").HasNoKey();

        // HasDefaultValue("") adds a SQL default to the column in any schema EF Core generates,
        // through migrations or EnsureCreated. It does not turn a NULL read from an existing row
        // into an empty string, so reading code still sees null. Because this entity is keyless,
        // EF never inserts it, and the default matters only for generated schema.
        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.AuftragsID)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.AuftragsID)
            .HasDefaultValue("");

        // Each call to Entity<VaultContentData>() returns a builder for the same entity type, so
        // these separate blocks add up to one configuration. Configuring a property that already
        // has a default replaces that value instead of adding a second one.
        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Material)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.ProbeErg)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.MaterialName)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USKrzl)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USName)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USNameClr)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USNameClrLong)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Kurztext)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Ergebnis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.BefLangErg)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.ClrErgebnis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.NoFormatErgebnis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Einheit)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Interpretation)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Version)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.AbbrTyp)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.AStatus)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.NormVon)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.NormBis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.RefBereich)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.RefBereichLang)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.NormText)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USMethode)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USMethodeKrzl)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USText)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTUSText)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USInterpret)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OriginKrzl)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OriginEbene)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OriginPrint)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OriginPrintKrzl)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.ErrorBearbText)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.RefTyp)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.RefTypLang)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USEbene)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.USVersion)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Rohergebnis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.NormTyp)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTErgebnis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTTEErgebnis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTNormVon)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTNormBis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTRefBereich)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTRefBereichLang)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTStatus)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTPatho)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTNormText)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTNormZusatzText)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.PosAbrechnung)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.ProfilAbrechnung)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.NormZusatz)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.Sammelmenge)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.SammelUnit)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.SammelGesamt)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.SammelZeit)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.AbnahmeDate)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.AbnhameZeit)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTKrzlAlt)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTEinheit)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTPosPreis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTMultipl)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTProfilPosPreis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTProfilMultipl)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTStorno)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTUSNRAlt)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.MatKrzl)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OriginLDTPrint)
            .HasDefaultValue("");


        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.ANStatus)
            .HasDefaultValue("");

        // The numbered PosAbrechnung and LDTPosPreis properties are configured one by one. A
        // further numbered pair would need two more blocks, because nothing here loops over
        // properties.
        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.PosAbrechnung1)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTPosPreis1)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.PosAbrechnung2)
            .HasDefaultValue("");


        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTPosPreis2)
            .HasDefaultValue("");


        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.PosAbrechnung3)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LDTPosPreis3)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.HL7Ergebnis)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.LastHL7Ergebnis)
            .HasDefaultValue("");


        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OrigPrbID)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.WerteTyp)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.RefOrigTyp)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OriginKrzlAlt)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.IndiceText)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.OriginKrzlLDT)
            .HasDefaultValue("");
        // This is the last configured content property. A string property later added to the
        // entity without its own block here gets no database default.
        modelBuilder.Entity<VaultContentData>()
            .Property(b => b.ErgText)
            .HasDefaultValue("");

        // VAULT_befverantw
        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.UsrKrzl)
            .HasDefaultValue("");

        // The befverantw defaults follow the same rule as the content ones. The entity is keyless,
        // so the empty string reaches only generated schema, and nulls read from existing rows
        // stay null.
        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.Name)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.Nachname)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.Vorname)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.Titel)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.Tel)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.FAX)
            .HasDefaultValue("");

        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.Mail)
            .HasDefaultValue("");
        // This is the last configured befverantw property. No column defaults are configured for
        // the head, prb, rout, sample list, accounting or BoxJsonPark entities, so their columns
        // keep whatever the database or EF conventions give them.
        modelBuilder.Entity<VaultBefverantw>()
            .Property(b => b.Anrede)
            .HasDefaultValue("");
    }
}
