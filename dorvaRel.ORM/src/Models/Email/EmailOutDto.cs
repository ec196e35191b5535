namespace dorvaRel.ORM.Models.Email
{
    /// <summary>
    /// Adres e-mail odbiorcy wiadomości wychodzącej; zamienia się wprost z i na tekst adresu.
    /// </summary>
    public class EmailOutDto
    {
        public string Adres { get; set; }

        public static implicit operator EmailOutDto(string adres)
        {
            return new EmailOutDto { Adres = adres };
        }

        public static implicit operator string(EmailOutDto dto)
        {
            return dto?.Adres;
        }
    }
}
