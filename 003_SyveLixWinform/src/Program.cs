namespace SyveLix.Winform;
