// The entity classes carry EdmEntityTypeAttribute; this marks the assembly for attribute-based
// mapping, so that the flat ProductModel classes of the same names are not taken for entity types.
[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmSchemaAttribute()]
