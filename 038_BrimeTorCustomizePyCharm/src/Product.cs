/*
 * Lists the products the customizer tells apart; Unknown is first, so default(Product) is Unknown.
 */
namespace BrimeTor.CustomizePyCharm;

public enum Product
{
    Unknown,

    BrimeTorSem,

    BrimeTorTem,
}
