namespace Project.Tasks.Functions
{
public class Parameter
{
    protected double Value;

    public ParameterType ParameterType { get; set; }

    public ParameterKind ParameterKind { get; set; }

    public string Name { get; set; }

    public Parameter(string name, ParameterType type, double value)
        : this(name)
    {
        this.Value = value;
        this.ParameterType = type;
    }

    /// <summary>
    /// Value stays 0 and ParameterType keeps its default until set.
    /// </summary>
    public Parameter(string name)
    {
        Name = name;
    }

    public virtual double GetValue()
    {
        return Value;
    }

    public void SetValue(double value)
    {
        this.Value = value;
    }

    public override string ToString()
    {
        // Reads the field rather than GetValue, so overrides are not shown; the number is
        // formatted with the invariant culture.
        string val = this.ParameterType == ParameterType.Variable ? "VAR" : Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        return Name + "=" + val;
    }
}

}
