/*
 * Pairs a product name with an integer license count.
 */
namespace alnevan.galnelio.kpi.domain.registration;

public class Product
{
    public string ProductName { get; set; }
    public int Licenses { get; set; }
}
