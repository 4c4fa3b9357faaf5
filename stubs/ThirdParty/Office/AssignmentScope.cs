// Stand-in for the scope enum that the Microsoft Project automation library declares outside any namespace;
// src passes its first member as the index of a model's first database (GetDatabases(AssignmentScope.asGlobalNear)).

/// <summary>Scope of an assignment: asGlobalNear (0) is the nearest, first one.</summary>
public enum AssignmentScope
{
    asGlobalNear = 0
}
