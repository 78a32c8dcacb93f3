/*
 * Gives Entity Framework Core read access to three SQL Server tables in the Auftrag database, with
 * one DbSet per table. A caller either passes a server name, which the static options builder
 * turns into an encrypted Windows-authenticated connection, or passes ready-made options. Both
 * paths end in the same base constructor. The model configuration maps each entity type to its
 * table as keyless. Rows can therefore be queried but not tracked or written through this context.
 * It also gives a long list of properties an empty-string database default, and EF Core builds
 * that model once per context type and reuses it for later instances.
 */
using Microsoft.EntityFrameworkCore;

namespace BOXRemodelerv6.Internal.Conversions.VAULTNonMedicalToJSON;

/// <summary>
/// The context owns the database connection it opens from its options, so an instance should be
/// disposed after use. Being internal, it can only be created from within this assembly.
/// </summary>
internal class VaultNonmedicalDbContext : DbContext
{
    /// <summary>
    /// Used only when a server name is passed. Contexts built from caller-supplied options connect
    /// wherever those options say and ignore this name.
    /// </summary>
    private const string SqlDbName = "Auftrag";
    /// <summary>
    /// Head rows come back as untracked objects because the entity has no key. Calling Add, Update
    /// or Remove with one of them throws instead of queuing a change.
    /// </summary>
    internal DbSet<VaultNonmedicalHeadData> HeadDatas { get; set; }
    /// <summary>
    /// No relationship to the other two sets is configured in this model. Combining per-sample rows
    /// with head or content rows is left to the queries that read them.
    /// </summary>
    internal DbSet<VaultNonmedicalPrbData> PrbDatas { get; set; }
    /// <summary>
    /// Like the other sets, it is read by LINQ queries that EF Core translates to SQL against the
    /// mapped table on the first enumeration.
    /// </summary>
    internal DbSet<VaultNonmedicalContentData> ContentDatas { get; set; }

    #nullable disable

    /// <summary>
    /// Builds options from a server name and continues in the options constructor. For example,
    /// "SRV01" yields a connection string that starts "Data Source=SRV01;Database=Auftrag;"
    /// followed by the fixed security settings.
    /// </summary>
    internal VaultNonmedicalDbContext(string sqlserver): this(DbDefaultOptions(sqlserver))
    {
    }

    /// <summary>
    /// Hands the options to DbContext unchanged, so a caller can supply another connection string
    /// or provider without touching the connection-string builder below.
    /// </summary>
    internal VaultNonmedicalDbContext(DbContextOptions options): base(options)
    {
        SaveChanges();
    }

    /// <summary>
    /// Has to be static because it runs inside the this(...) initializer of the other constructor,
    /// before any instance exists. It returns untyped options, which the
    /// DbContext(DbContextOptions) base constructor accepts.
    /// </summary>
    static DbContextOptions DbDefaultOptions(string server)
    {
        var optionsBuilder = new DbContextOptionsBuilder();
        // Trusted_Connection=True and Integrated Security=sspi both select Windows authentication
        // with the account the process runs under, so no user name or password appears here.
        // Encrypt=True together with TrustServerCertificate=False requires TLS and a server
        // certificate that validates on the client, otherwise opening the connection fails.
        // Persist Security Info=False keeps security-sensitive parts out of the connection string
        // read back from an open connection.
        var connString = $@"Data Source={server};Database={SqlDbName};Trusted_Connection=True;Persist Security Info=False;Integrated Security=sspi;TrustServerCertificate=False;Encrypt=True";

        // Registers the SQL Server provider with this connection string. No connection is opened
        // here; EF Core opens one when the first query or command runs.
        optionsBuilder.UseSqlServer(connString);
        // Makes EF Core add more detail to exceptions raised while reading column values from
        // query results, such as a NULL or mismatched type arriving for a property.
        optionsBuilder.EnableDetailedErrors();
        // Each call builds a fresh, independent options instance, so two contexts for different
        // servers share no options object.
        return optionsBuilder.Options;
    }

    /// <summary>
    /// EF Core calls this once when it first builds the model for this context type and caches the
    /// result. The mapping therefore cannot vary per instance or per server name. Each
    /// Property(...) lambda must name an existing property of its entity class, so renaming one
    /// breaks the build here rather than at runtime.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Maps the head entity to its table in the connection's default schema and declares it
        // keyless. Without HasNoKey, model validation would require a primary key to be found by
        // convention or configured, and would fail if none exists.
        modelBuilder.Entity<VaultNonmedicalHeadData>().ToTable("VAULTNonMedical_headData").HasNoKey();
        // Keyless also means EF Core performs no identity resolution. Two identical per-sample
        // rows in the table come back as two separate objects rather than one.
        modelBuilder.Entity<VaultNonmedicalPrbData>().ToTable("VAULTNonMedical_prbData").HasNoKey();
        // Only the table name is mapped here, with no column names. Any column whose name differs
        // from its property name needs a mapping in the entity class, otherwise SQL Server rejects
        // the generated query with an invalid column error.
        modelBuilder.Entity<VaultNonmedicalContentData>().ToTable("VAULTNonMedical_contentData").HasNoKey();

        #region Default values for HeadData
        // Each HasDefaultValue("") becomes a column DEFAULT of an empty string when EF Core
        // generates schema, through migrations or EnsureCreated. It does not change query results:
        // a NULL stored in an existing row still reads back as null, so code consuming these
        // properties must still handle null.
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.AuftragsID).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Art).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KDKrzl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundeName).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundeAddr).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundePLZ).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundeOrt).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundeTour).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundePLZORTTour).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundeAnrede).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundeLand).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.KundeLandFull).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.StatKrzl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.StationNameLTR).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.StationName).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Telefon).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.FaxNr).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Mail).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Patient).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.PatientGeschl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.AuftragT).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.DiagnoseT).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.TherapieT).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.PatID).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GeschlKompl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.AKZ).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.AufBezeichnung).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Probennummern).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.EntnahmeorteStellen).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Probenarten).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ProbenartenSngl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Probennehmer).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Probenahmen).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ProbenahmenDate).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Probeneingaenge).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ProbeneingaengeDate).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Untersuchungszeit).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.UntersuchungszeitDate).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Bemerkungen).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Beurteilungen).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Verteiler).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.VerteilerLM).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Entnahmeorte).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.EntnahmeStellen).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ProbeMaterial).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MultiProbe).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MultiEntnahmeStelle).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MultiEntnahmeOrt).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ProbNahmTechn).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MultiEntnTechn).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Visitors).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Weather).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADKrzl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADNameFull).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADNameFullRTL).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADName).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADFirstName).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADAnrede).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADTitel).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADTel).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADFax).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ADMail).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.UsrSign).HasDefaultValue("");
        // The default value is passed as a string, so every property listed here must have a
        // string type. HasDefaultValue throws when the default's type cannot be assigned to the
        // property's type, so changing one of these properties to another type means changing or
        // removing its line.
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWDataEn).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData2).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData2LM).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData2LMEN).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData3).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData4).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData4EN).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWData5).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.GWOrigins).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.LMEntnahme).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.LeadLabPrint).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.UsrSignImg).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.EntnAnzahlen).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.EinlZustand).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.EingTemp).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.Verpackung).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ProbMenge).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.SensorikDIN).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ProbNahmeStr).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MaxProbBezeichnung).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MaxProbArten).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MaxEntnahmeOrt).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MaxEntnahmeStelle).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MaxProbNahmTechnik).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.ShortAddress).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.WrittenAtCity).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.AWEntnahme).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.MultiMatData).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.DakksSatz1).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.DakksSatz2).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.DakksSatz1En).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.DakksSatz2En).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.PBStatus).HasDefaultValue("");
        // A property of this entity missing from this list simply has no configured default. A
        // newly added property needs its own line here if it should get the same empty-string
        // default.
        modelBuilder.Entity<VaultNonmedicalHeadData>().Property(b => b.PBStatusText).HasDefaultValue("");
        #endregion

        #region Default values for PrbData
        // The per-sample entity is configured independently of the content entity. Names that both
        // share, such as Material, Menge or Temp, need a line in each region, and a default set on
        // one type never carries over to the other.
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.PrbID).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.PrbIndx).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.AltAufIndex).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Material).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.MaterialLang).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbInfos).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Menge).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Zustand).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Sammelmenge).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.AufID).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Entnahmestelle).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.EntnahmestelleExt).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Entnahmeort).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.EntnahmeortExt).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Temp).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.TempMin).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.TempMax).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Hinweis).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbNehmer).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbNehmTechnik).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbNehmTechSEBAM).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbenZusatz).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbNahmeDat).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbNahmeDatKurz).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.ProbNahmeZeit).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.Bewertung).HasDefaultValue("");
        // Casing has to match the class that owns the property: this entity spells it AwEntnahme
        // while the head entity uses AWEntnahme. A lambda written with the wrong spelling will not
        // compile.
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.AwEntnahme).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.LmContent).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.SP_Aussehen).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.SP_Geruch).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.SP_Geschmack).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.SP_Textur).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.SP_Verpackung).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalPrbData>().Property(b => b.SP_Methode).HasDefaultValue("");
        #endregion

        #region Default values for ContentData
        // AuftragsID also appears on the head entity, and AufID on both the per-sample and content
        // entities. No link between them is declared in this model, so matching rows across the
        // three sets is left to the queries that read them.
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.AuftragsID).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Material).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.MaterialClr).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbeErg).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USKrzl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USEbene).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USVersion).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ExtUSKrzl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Kurztext).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Texte).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Ergebnis).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Einheit).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Interpretation).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.AbbrTyp).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.AStatus).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.NormVon).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.NormBis).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.NormText).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.NormCont).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.OriginKrzl).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Origin).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Rohergebnis).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Befundergebnis).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.BefundergebnisClr).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USDruBezeichnung).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USMethode).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USRefQuelle).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USRefQuelleExt).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.StdErgebnis).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProfilBefTitel).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.MasterProfilBefTitel).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.MaterialLang).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbInfos).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Menge).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Zustand).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Sammelmenge).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.AufID).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Entnahmestelle).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Entnahmeort).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Temp).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.TempMin).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.TempMax).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Hinweis).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbNehmer).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbNehmTechnik).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbNehmTechSEBAM).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbenZusatz).HasDefaultValue("");
        // ProbNahme has a line only in this region. The per-sample region lists ProbNahmeDat,
        // ProbNahmeDatKurz and ProbNahmeZeit but not this property.
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbNahme).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbNahmeDat).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbNahmeDatKurz).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ProbNahmeZeit).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Grenzwert).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.GrenzwertALL).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USText).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.GesHeader).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.NormTextL).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.VorbehSEBAM).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.BG).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.VerArbFaktor).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.GrenzWertOriginal).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USVersand).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USVersandEN).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USAkkr).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.USAkkrEN).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ENUSDruBezeichnung).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ENProfilBefTitel).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.ENMasterProfilBefTitel).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.OriginEbene).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.OriginShort).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.UntersuchungIntern).HasDefaultValue("");
        // The identifier contains a non-ASCII letter. Since no column name is set here, EF Core
        // uses the property name as the column name, so the table's column must be spelled the
        // same unless the entity class maps it otherwise.
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Prüfbereich).HasDefaultValue("");
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Fachbereich).HasDefaultValue("");
        // Last configured property. The method does not call base.OnModelCreating, and DbContext's
        // own implementation does nothing, so the resulting model is the same either way.
        modelBuilder.Entity<VaultNonmedicalContentData>().Property(b => b.Arbeitsplatz).HasDefaultValue("");
        #endregion
    }
}
