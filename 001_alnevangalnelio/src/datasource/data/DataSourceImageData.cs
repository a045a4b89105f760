/*
 * Carries a loaded image together with its numeric id and file name.
 */
namespace alnevan.galnelio.datasource.data
{
  using System.Drawing;

  public class DataSourceImageData
  {
    public long ImageId { get; set; }

    public Image ImageData { get; set; }

    public string Filename { get; set; }

    public DataSourceImageData()
    {

    }
  }
}
