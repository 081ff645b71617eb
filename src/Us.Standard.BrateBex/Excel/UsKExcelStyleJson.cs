/*
 * Plain settable properties for one cell style; sizes and alignment are integers, while the bold
 * and border flags are strings.
 */
namespace Us.Standard.BrateBex
{
public class UsKExcelStyleJson
{

public string fontname { get; set; }

public int fontsize { get; set; }

public string footcolor { get; set; }

public int cellheight { get; set; }

public string isbold { get; set; }

public string isborder { get; set; }

public int halignment { get; set; }

}
}
