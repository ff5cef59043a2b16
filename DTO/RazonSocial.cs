/*
 * Declares its own Id beside a long RazonSocialId instead of deriving from AbstractCommonDTO.
 */
namespace DTO
{
    public class RazonSocial
    {
        public int Id { get; set; }
        public long RazonSocialId { get; set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
    }
}
