// Przestrzenie nazw widoków zamówień i pracowników, do których odwołuje się NoweOkno; nie mają jeszcze typów.
namespace pl.com.lanvilia.merp.ui.view.order
{
}

namespace pl.com.lanvilia.merp.ui.view.worker
{
}
