// Variant: the value type of a field read or written whole (IGSPField.AsVariant / SetAsVariant), an object here.
global using Variant = System.Object;
