/*
 * Defines a class or interface attribute that stores a version parsed from a string, and a
 * DataGridView button column whose cells are built from a DisableableButtonCell template.
 */
using System;
using System.Windows.Forms;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
public sealed class VersionAttribute: System.Attribute
{
    private System.Version version;

    public VersionAttribute (string version)
    {
        // A malformed version string throws here, when the attribute is constructed.
        this.version = new System.Version(version);
    }

    public System.Version GetVersion ()
    {
        return this.version;
    }
}

public sealed class CustomButtonColumn : DataGridViewButtonColumn
{
    public CustomButtonColumn() {
        this.CellTemplate = new DisableableButtonCell();
    }
}
