/*
 * Data holder: two string and two integer settable properties, without logic.
 */
namespace Us.Standard.BrateBex
{
public class UsKExcelTempSet
{
public string en { get; set; }
public string cn { get; set; }

public int sd { get; set; }

public int w { get; set; }

}
}
