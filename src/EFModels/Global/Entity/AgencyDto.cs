/*
 * Carries a subset of Agency's scalar columns plus its type navigation. It leaves out the child
 * collections, ExternalKey, ChangeDate and the later nullable byte columns. It has no mapping
 * attributes, so the length limits declared on Agency are not checked through this type.
 */
using System;

namespace SOLNOZO.Timetable.EFModels.Global.Entity;

public class AgencyDto
{
    public Guid AgencyId { get; set; }

    public int Number { get; set; }

    public int Type { get; set; }

    public string Name { get; set; }

    public string ShortName { get; set; }

    public string AddressStreet { get; set; }

    public string AddressCity { get; set; }

    public string AddressPostalCode { get; set; }

    public string AddressCountry { get; set; }

    public string IdentificationNumber { get; set; }

    public string TaxIdentificationNumber { get; set; }

    public string VatIdentificationNumber { get; set; }

    public string CommercialRegister { get; set; }

    public string Telephone { get; set; }

    public string Email { get; set; }

    public string Url { get; set; }

    public string IBAN { get; set; }

    public string SWIFT { get; set; }

    public string BankName { get; set; }

    public string CreditorName { get; set; }

    public byte? MemberSDP { get; set; }

    public byte? PaymentOwnTicket { get; set; }

    /// <summary>
    /// This holds the AgencyType entity itself, not a separate DTO, and that entity includes its
    /// Agency collection.
    /// </summary>
    public virtual AgencyType TypeNavigation { get; set; }
}
