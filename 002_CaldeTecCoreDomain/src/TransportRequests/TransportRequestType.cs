namespace CaldeTec.Core.Domain.TransportRequests
{
	/// <summary>
	/// Eşya türleri
	/// </summary>
	public enum TransportRequestType
	{
		/// <summary>
		/// Spot
		/// </summary>
		[EnumFriendlyName("Spot Araç Talebi")]
		Spot = 10,

		/// <summary>
		/// Proje ihalesi
		/// </summary>
		[EnumFriendlyName("Proje İhalesi")]
		Project = 20,

		/// <summary>
		/// Spot Yük Talebi
		/// </summary>
		[EnumFriendlyName("Spot Yük Talebi")]
		LoadSpot = 30,

		/// <summary>
		/// Yükte Acenta Sevkiyat
		/// </summary>
		[EnumFriendlyName("Yükte Acenta Sevkiyat")]
		YuktaAcentaSevkiyat = 40,

		/// <summary>
		/// Vasıta Eksik Periyot
		/// </summary>
		[EnumFriendlyName("Vasıta Eksik Periyot")]
		VasitaEksikPeriod = 50,

		/// <summary>
		/// Anlık Sipariş
		/// </summary>
		[EnumFriendlyName("Anlık Sipariş")]
		Instant = 60,

		/// <summary>
		/// Doğrudan Sipariş
		/// </summary>
		[EnumFriendlyName("Doğrudan Sipariş")]
		DirectOrder = 70,

		/// <summary>
		/// Yük
		/// </summary>
		[EnumFriendlyName("Yük")]
		Load = 80,

		/// <summary>
		/// İş Bul
		/// </summary>
		[EnumFriendlyName("İş Bul")]
		FindWork = 90,

		/// <summary>
		/// Yük Bul
		/// </summary>
		[EnumFriendlyName("Yük Bul")]
		FindCargo = 100,

		/// <summary>
		/// Herkese Açık Talep
		/// </summary>
		[EnumFriendlyName("Herkese Açık Talep")]
		Public = 110,

		/// <summary>
		/// Özel Talep
		/// </summary>
		[EnumFriendlyName("Özel Talep")]
		SpecificRequest = 120,

		/// <summary>
		/// İhtiyaç
		/// </summary>
		[EnumFriendlyName("İhtiyaç")]
		Requirement = 130,

		/// <summary>
		/// TTF
		/// </summary>
		[EnumFriendlyName("TTF")]
		TTF = 140,

		/// <summary>
		/// Parsiyel (LTL)
		/// </summary>
		[EnumFriendlyName("Parsiyel (LTL)")]
		LTL = 150,

		/// <summary>
		/// Taşıma
		/// </summary>
		[EnumFriendlyName("Taşıma")]
		Carriage = 160,

		/// <summary>
		/// Deniz Yolu Sevkiyatı
		/// </summary>
		[EnumFriendlyName("Deniz Yolu Sevkiyatı")]
		SeaShipment = 170,

		/// <summary>
		/// Gümrük Operasyonu
		/// </summary>
		[EnumFriendlyName("Gümrük Operasyonu")]
		CustomOperation = 180
	}
}
