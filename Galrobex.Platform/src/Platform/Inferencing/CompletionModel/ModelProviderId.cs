/*
 * Identifies model providers with explicit values spaced a thousand apart. Half steps, such as Dsk
 * at 9500 and Msh at 15500, sit between them. EndpointProviderId copies a subset of these numbers.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

public enum ModelProviderId
{
    Aal = 1000,
    Ant = 2000,
    Awa = 3000,
    Azo = 4000,
    Aza = 5000,
    Azg = 6000,
    Coh = 7000,
    Cfa = 8000,
    Dbr = 9000,
    Dsk = 9500,
    Gem = 10000,
    Grq = 11000,
    Hfi = 12000,
    Ibw = 13000,
    Met = 14000,
    Mis = 15000,
    Msh = 15500,
    Oai = 16000,
    Prx = 17000,
    Rek = 18000,
    Stb = 19000,
    Tga = 20000,
    Xai = 21000,
}
