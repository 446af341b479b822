/*
 * Maps one agency row for EF Core, with identity, address, registration, contact and bank columns,
 * a set of nullable byte columns, and a required link to its AgencyType. Its collection
 * navigations are the "one" side of beacon, beacon-default, import-history, tariff, timetable,
 * transport-point and zone relationships, and each is paired through InverseProperty with an
 * Agency navigation on the child entity. AgencyId is the key, while Number is kept unique by a
 * database index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

[Index("Number", Name = "UQ_Agency_Number", IsUnique = true)]
public partial class Agency
{
    [Key]
    public Guid AgencyId { get; set; }

    /// <summary>
    /// Number must be unique across agencies because of UQ_Agency_Number. EF Core does not check
    /// this before saving, so a duplicate is only rejected by the database when SaveChanges runs.
    /// </summary>
    public int Number { get; set; }

    /// <summary>
    /// Type is the foreign key behind TypeNavigation and matches AgencyType.AgencyTypeId. Because
    /// it is a non-nullable int, the relationship is required and every agency must reference an
    /// existing type.
    /// </summary>
    public int Type { get; set; }

    /// <summary>
    /// StringLength sets the column size used by EF mappings and DataAnnotations validation. EF
    /// Core does not truncate or check the length when saving, so an over-long value fails at the
    /// database.
    /// </summary>
    [StringLength(255)]
    public string Name { get; set; }

    [StringLength(255)]
    public string ShortName { get; set; }

    [StringLength(255)]
    public string AddressStreet { get; set; }

    [StringLength(100)]
    public string AddressCity { get; set; }

    [StringLength(20)]
    public string AddressPostalCode { get; set; }

    [StringLength(100)]
    public string AddressCountry { get; set; }

    [StringLength(20)]
    public string IdentificationNumber { get; set; }

    [StringLength(20)]
    public string TaxIdentificationNumber { get; set; }

    [StringLength(20)]
    public string VatIdentificationNumber { get; set; }

    [StringLength(255)]
    public string CommercialRegister { get; set; }

    [StringLength(50)]
    public string Telephone { get; set; }

    [StringLength(100)]
    public string Email { get; set; }

    [StringLength(255)]
    public string Url { get; set; }

    /// <summary>
    /// 34 and 11 match the maximum lengths of an IBAN and of a SWIFT/BIC code.
    /// </summary>
    [StringLength(34)]
    public string IBAN { get; set; }

    [StringLength(11)]
    public string SWIFT { get; set; }

    [StringLength(100)]
    public string BankName { get; set; }

    [StringLength(100)]
    public string CreditorName { get; set; }

    /// <summary>
    /// These nullable byte columns let null stay distinct from 0 when values are read back.
    /// </summary>
    public byte? MemberSDP { get; set; }

    public byte? PaymentOwnTicket { get; set; }

    [StringLength(20)]
    public string ExternalKey { get; set; }

    public byte? TimeTables { get; set; }

    public byte? TimeTableRT { get; set; }

    public byte? Cards { get; set; }

    public byte? Tarifs { get; set; }

    public byte? TicketsNICL { get; set; }

    public byte? TicketsAgencies { get; set; }

    public byte? Inspections { get; set; }

    /// <summary>
    /// The datetime column type stores coarser precision than .NET DateTime, rounding to about 3
    /// ms.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? ChangeDate { get; set; }

    public byte? Seller { get; set; }

    /// <summary>
    /// ForeignKey binds this navigation to Type, and InverseProperty binds it to AgencyType.Agency,
    /// so both sides describe one relationship.
    /// </summary>
    [ForeignKey("Type")]
    [InverseProperty("Agency")]
    public virtual AgencyType TypeNavigation { get; set; }

    /// <summary>
    /// Each collection starts as an empty List, so code can Add to it on a new Agency without a
    /// null check.
    /// </summary>
    [InverseProperty("Agency")]
    public virtual ICollection<Beacon> Beacon { get; set; } = new List<Beacon>();

    [InverseProperty("Agency")]
    public virtual ICollection<BeaconDefault> BeaconDefault { get; set; } = new List<BeaconDefault>();

    [InverseProperty("Agency")]
    public virtual ICollection<ImportHistory> ImportHistory { get; set; } = new List<ImportHistory>();

    [InverseProperty("Agency")]
    public virtual ICollection<TariffData> TariffData { get; set; } = new List<TariffData>();

    [InverseProperty("Agency")]
    public virtual ICollection<TimeTableData> TimeTableData { get; set; } = new List<TimeTableData>();

    [InverseProperty("Agency")]
    public virtual ICollection<TransportPoint> TransportPoint { get; set; } = new List<TransportPoint>();

    [InverseProperty("Agency")]
    public virtual ICollection<Zone> Zone { get; set; } = new List<Zone>();
}
