/*
 * Holds the fixed PublicId Guids of the predefined AIAssistant and Human qualifications.
 */
namespace Galrobex.Platform.EntityModel;

internal class QualificationsPredefined
{
    public static class AIAssistant
    {
        public static readonly Guid PublicId = Guid.Parse("7DB787BF-29BC-4594-B6CE-E6C5BA3E23F4");
    }

    public static class Human
    {
        public static readonly Guid PublicId = Guid.Parse("693C3647-A12B-41A9-8F3A-5B4D2F630165");
    }
}
