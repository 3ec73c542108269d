/// <summary>
/// An empty public class with no fields or methods.
/// </summary>
public class dto {
}
