/// <summary>
/// The cores a box may hold; the value is the core's index in DataBase.CoreList.
/// </summary>
public enum CoreType
{
    Green,
    Yellow,
    Red
}
