// Loading screen of the older login: once the page is ready, the loader fades out.
document.querySelectorAll('.vertical-centered-box').forEach(caja => caja.classList.add('loader-oculto'));
